// Stand-ins for JsonFx and YoutubeUnity: the game's scripts only name them in a using line.
namespace JsonFx.Json {}
namespace YoutubeUnity {}
