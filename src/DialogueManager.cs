using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogueManager : MonoBehaviour
{
	private Queue<string> sentences;

	void Start()
	{
		sentences = new Queue<string>();

    }

    void Update()
    {
        // GetButtonDown is true only in the frame the button goes down, so each press shows one
        // sentence however long it is held.
        if (Input.GetButtonDown("Submit"))
        {
            DisplayNextSentence();
        }
    }


    public void StartDialogue(Dialogue dialogue)
	{
		Debug.Log("Starting Conversation with " + dialogue.name);

		// Clearing first drops any sentences left over from an earlier conversation.
		sentences.Clear();

		foreach (string sentence in dialogue.sentences)
		{
			sentences.Enqueue(sentence);
		}

		
	}

	public void DisplayNextSentence()
	{
		// Once the queue is empty, every further press calls EndDialogue again.
		if (sentences.Count == 0)
		{
			EndDialogue();
			return;
		}

		string sentence = sentences.Dequeue();
		Debug.Log(sentence);
	}

	void EndDialogue()
	{
		Debug.Log("End of conversation.");
	}

}
