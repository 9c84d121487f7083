/*
 * Queues text-and-sprite pairs and shows them one at a time on a speech panel, each for three
 * seconds. ChangeText appends to two parallel lists and starts the queue coroutine only when
 * nothing is showing. The coroutine shows and removes the front pair, waits, then hides the panel,
 * and DeActivateText restarts the coroutine while pairs remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueUI : MonoBehaviour
{
    public Image talkSprite;
    public Text speech;
    public float waitTime = 3.0f;
    private float timer;

    public Animator anim;

    public bool isActive;

    public Sprite kimSprite;
    public Sprite jonasSprite;
    public Sprite ashSprite;
    public Sprite zachSprite;

    /// <summary>
    /// Kept in step with nextSprite: index 0 of each list is the next pair shown.
    /// </summary>
    public List<string> nextString;
    public List<Sprite> nextSprite;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void ChangeText(string text, Sprite sprite)
    {
        nextString.Add(text);
        nextSprite.Add(sprite);
        if(!isActive) StartCoroutine("StartTextQueue");
    }

    IEnumerator StartTextQueue()
    {
        if(nextSprite.Count > 0)
        {
            SetText(nextString[0], nextSprite[0]);
            ActivateText();
            nextString.RemoveAt(0);
            nextSprite.RemoveAt(0);
            yield return new WaitForSeconds(3f);
            DeActivateText();
        }
    }

    void SetText(string text, Sprite sprite)
    {
        talkSprite.sprite = sprite;
        speech.text = text;
    }

    void ActivateText()
    {
        isActive = true;
        anim.SetBool("isActive", true);
    }

    void DeActivateText()
    {
        anim.SetBool("isActive", false);
        isActive = false;
        if(nextSprite.Count > 0) StartCoroutine("StartTextQueue");
    }

}
