/*
 * Keeps a money value that grows by increase each second while increaseScore is set and can be
 * changed through deductScore. Money is clamped at 0 and mirrored to a text field. saveScore
 * combines it into a level score, adds that to the stored total and starts a display that
 * alternates between score and time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    [HideInInspector]
    float money;
    [HideInInspector]
    public float increase = 5f;
    float lastUpdate;
    private int totalParking = 0;
    private int levelname;
    private int life;
    private int lastUi;
    private int totalCoin;
    private int levelscore;
    public bool increaseScore = false;

    [SerializeField]
    Text xpTextField;

    bool showTime;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - lastUpdate >= 1f && increaseScore)
        {
            money += increase;

            if (money < 0)
            {
                money = 0;
            }
            lastUpdate = Time.time;
            xpTextField.text = "" + money;
        }
    }
    /// <summary>
    /// With add true, score is added, and with add false it is subtracted. Money is never left below 0.
    /// </summary>
    public void deductScore(float score = 0 , bool add = true)
    {
        if(add){
            money += score;
        }else{
            money -= score;
        }
        if (money <0)
        {
            money = 0;
        }
        xpTextField.text = "" + money;
    }
    public void saveScore(int gameState,int totalParked, int timer, int cutscore) 
    {
        if (gameState == 1)
        {
            // Example: 3 parked, timer 20, money 40 and cutscore 2 give 300 + 100 + 40 - 100 =
            // 340; any other gameState keeps the previous levelscore.
            levelscore = (totalParked * 100) + (timer * 5) + (int)money - (cutscore * 50);
        }
        else if (gameState == 2)
        {
            levelscore = (totalParked * 100) + (int)money - (cutscore * 50);
        }

        // A missing TotalScore key reads as 0.
        int currentscore = PlayerPrefs.GetInt("TotalScore") + levelscore;

        Text scoreTxt = GameObject.Find("score_txt").GetComponent<Text>();
        scoreTxt.text = "Score : " + levelscore;
        scoreTxt.resizeTextMaxSize = 15;

        PlayerPrefs.SetInt("TotalScore", currentscore);

        StartCoroutine(showScore(timer));
    }

    /// <summary>
    /// Restarts itself every 2 seconds, so it runs as long as this object does; showTime starts
    /// false, so the time text at once replaces the score text set in saveScore.
    /// </summary>
    public IEnumerator showScore(int timer)
    {
        Text scoreTxt = GameObject.Find("score_txt").GetComponent<Text>();

        if (showTime)
        {
            scoreTxt.text = "Score : " + levelscore;
        }

        if (!showTime)
        {
            scoreTxt.text = "Time : " + timer;
        }
        
        showTime = !showTime;

        yield return new WaitForSeconds(2f);
        StartCoroutine(showScore(timer));
    }
}
