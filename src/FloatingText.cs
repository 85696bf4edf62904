/*
 * Pooled floating text that schedules its own return to the shared pool half a second after each
 * activation, including reuse by OutPool; Set飙血 sets its text and color.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FloatingText : MonoBehaviour
{
    private  Text hpText;

    private void Awake()
    {
        hpText = transform.Find("Text_").GetComponent<Text>();
    }

    private void OnEnable()
    {
        StartCoroutine(JoinPool(gameObject));
    }

    private IEnumerator JoinPool(GameObject cObj)
    {
        yield return new WaitForSeconds(0.5f);
        ScrPoolManger.instance.JoinPool(cObj);
    }

    public void Set飙血(string cText, Color color)
    {
        hpText.text = cText;
        hpText.color = color;
    }
}
