/*
 * Measures frame rate over intervals of updateInterval seconds and shows the latest interval's
 * average in a label near the top right of the screen. Update adds up a rate for every frame and
 * turns the sum into the fps string when an interval ends; OnGUI only reads that string.
 */
using UnityEngine;

/// <summary>
/// 【计算游戏基本运行帧率使用】
/// </summary>
public class FramesPerSecond : MonoBehaviour
{
    public GUISkin guiStyle;
	private float accum = 0f;
	private int frames = 0;
    private float timeleft;
    public float updateInterval = 0.5f;
	private float lowestFrame = 60f;
    public string fps;

    double avgfps;

    long avgfpsTimes;

    string stravgfps;

    Texture2D texture2d ;

    void Start()
    {
        texture2d = new Texture2D(Screen.width/2, Screen.height);
        timeleft = updateInterval;
    }
    bool bstart = false;
	// Update is called once per frame
	void Update () 
	{
		timeleft -= Time.deltaTime;
		// Adds the instant frame rate scaled by timeScale, so a paused game (timeScale 0, and so
		// deltaTime 0) adds 0.
		accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0;
		++frames;

		if (timeleft <= 0.0)
		{
            // Mean of the summed rates for this interval: for example, 30 frames that each run at
            // 60 per second add up to 1800, and 1800 / 30 gives 60.00.
            float avgfrm = accum / frames;

            fps = string.Empty+avgfrm.ToString("f2");

            avgfps += avgfrm;
            avgfpsTimes++;
            // Integer mean over all finished intervals: for example, intervals of 30 and 60 make
            // avgfps 90 over 2 intervals, which gives "45".
            stravgfps = string.Empty + (int)(avgfps / avgfpsTimes);
            timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
			if(lowestFrame > avgfrm)
			{
				lowestFrame = avgfrm;
			}
		}
	}


    void OnGUI()
    {


        GUI.skin.label.normal.textColor = Color.black;
        GUI.skin.label.fontSize = 20;
        GUI.skin.label.normal.background = texture2d;

        GUI.Label(new Rect(Screen.width - 200, 5, 200, 55), "FPS :" + fps);
    }
}
