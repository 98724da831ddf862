/*
 * Holds a speaker name and the lines DialogueManager queues and logs in order.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue : MonoBehaviour
{
	public string name;

	[TextArea(3, 10)]
	public string[] sentences;

}
