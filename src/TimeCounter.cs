/*
 * While GameManager reports the level started, this counts down the level time each frame. It
 * shows the time with two decimals and as a bar filled by remaining over given time, and raises
 * TimerEnded when the time reaches zero.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI timeText;
    private float currentTime;
    private float givenTime;
    [SerializeField] private Image timeBar;

    private void Start()
    {
        Singleton<ActionManager>.Instance.LevelStarted += SetTimeText;
    }
    private void SetTimeText(float time)
    {
        currentTime = time;
        timeText.text = time.ToString("F2");
        // This keeps the full duration so the fill ratio starts at 1. For example, 5 of 20 seconds
        // left fills a quarter of the bar.
        givenTime = time;
    }
    private void SetText(float time)
    {
        currentTime = time;
        timeText.text = time.ToString("F2");
    }

    private void Update()
    {
        if (Singleton<GameManager>.Instance.isLevelStarted)
        {
            SetText(currentTime - Time.deltaTime);
            SetFillBar();
            
            if (currentTime<=0)
            {
                Singleton<ActionManager>.Instance.TimerEnded?.Invoke();
            }
        }
        
    }

    void SetFillBar()
    {
        timeBar.fillAmount = currentTime / givenTime;
    }

    public void Endlevel()
    {
        // Zeroing the time makes the next started frame drop below zero and raise TimerEnded.
        currentTime = 0;
    }
}
