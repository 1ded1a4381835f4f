using UnityEngine;

namespace Nas
{
	/// <summary>
	/// Base class of GameManager.
	/// </summary>
	public class EventHandler : MonoBehaviour
	{
	}
}
