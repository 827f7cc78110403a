/*
 * Drives the start-up screen. Start shows a random tip and has DataBaseXML.instance parse its
 * default XML, with SetObj as the callback. SetObj stores the text of 27 objectives in PlayerPrefs
 * under obj1 to obj27 and then sets ready. Update waits for ready. If takeofftutorial is still 0,
 * it writes the tutorial flight's settings to PlayerPrefs and loads the takeoff tutorial;
 * otherwise it loads mainMenu. loadingScene lets only one load start.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class splash : MonoBehaviour {

    /// <summary>
    /// timer is assigned nowhere in this class, so it stays 0, and Update starts loading on the
    /// first frame after ready.
    /// </summary>
    private float timer;
    private int ran;
    bool ready;
    /// <summary>
    /// Set when a load starts, so later frames, which still see ready true and timer at 0, do not
    /// start another.
    /// </summary>
    private bool loadingScene;

    public Text tiptext;

    // Use this for initialization
    void Start () {
        // Time.timeScale is global, so this clears any value a previous scene left behind;
        // Time.deltaTime in Update scales with it.
        Time.timeScale = 1;
        tip();
        // The objectives are written only when parsing reports back through the callback; until
        // then ready stays false and Update waits.
        DataBaseXML.instance.parseDefaultXML(() => {
            SetObj();
        });
    }
    void SetObj()
    {
        // Each objective is a plain string; a '\n' char splits the longer ones onto two lines.
        PlayerPrefs.SetString("obj1", "成功起飞");
        PlayerPrefs.SetString("obj2", "到达海拔200");
        PlayerPrefs.SetString("obj3", "成功着陆");
        PlayerPrefs.SetString("obj4", "解锁并驾驶以色列-迪拜航线"+'\n'+"route");
        PlayerPrefs.SetString("obj5", "完成超过25名健康"+'\n'+"乘客飞行任务");
        PlayerPrefs.SetString("obj6", "在起飞跑道上坠毁");
        PlayerPrefs.SetString("obj7", "让你的飞机熄火");
        PlayerPrefs.SetString("obj8", "在雨天完成"+ '\n' +"飞行");
        PlayerPrefs.SetString("obj9", "完成超过35名健康"+ '\n' +"乘客飞行任务");
        PlayerPrefs.SetString("obj10", "经受住发动机过热的考验");
        PlayerPrefs.SetString("obj11", "解锁并驾驶法国-俄罗斯航线"+ '\n' + "route");
        PlayerPrefs.SetString("obj12", "在120高度下"+ '\n' + "作一次全程飞行");
        PlayerPrefs.SetString("obj13", "以色列<>迪拜: 准备一次 "+ '\n'+"'完美' 飞行");
        PlayerPrefs.SetString("obj14", "中国<>日本: 降落并在"+ '\n' + "终点站前停下");
        PlayerPrefs.SetString("obj15", "以色列<>迪拜: 在机轮故障下"+ '\n' + "成功着陆");
        PlayerPrefs.SetString("obj16", "解锁并驾驶以色列-俄罗斯"+ '\n' + "航线");
        PlayerPrefs.SetString("obj17", "以色列-俄罗斯: 完成超过150名健康"+ '\n' + "乘客的飞行任务");
        PlayerPrefs.SetString("obj18", "带着起落架作一次"+ '\n' + "完整的飞行");
        PlayerPrefs.SetString("obj19", "以色列<>俄罗斯: 完成飞行中"+ '\n' + "不碰到乱流");
        PlayerPrefs.SetString("obj20", "到达500高度");
        PlayerPrefs.SetString("obj21", "解锁并驾驶以色列-法国"+ '\n' + "航线");
        PlayerPrefs.SetString("obj22", "以色列<>法国:完成超过175名健康"+ '\n' + "乘客的飞行任务");
        PlayerPrefs.SetString("obj23", "以色列<>法国: 在终点站前"+ '\n' + "着陆并停下");
        PlayerPrefs.SetString("obj24", "在飞行中使用快进，"+ '\n' + "成功着陆");
        PlayerPrefs.SetString("obj25", "解锁并完成 俄罗斯-迪拜"+ '\n' + "航线");
        PlayerPrefs.SetString("obj26", "熄火你的飞机"+ '\n' + "并在飞行中幸存");
        PlayerPrefs.SetString("obj27", "在发动机故障中幸存");

        // Set last, so Update never acts before all 27 keys are stored.
        ready = true;
    }

    void tip(){
        // Random.Range with int arguments excludes the upper bound, so ran is 0 to 16 and each
        // value has its own case below; adding a tip means raising 17 as well.
        ran = UnityEngine.Random.Range (0, 17);
        switch (ran) {

        case 0:
            tiptext.text = ("提示:不要一直向上推油门，\n否则你会有损坏引擎的危险。");
            break;

        case 1:
            tiptext.text = ("提示:飞行时不要一直向下推油门，\n否则你的飞机可能会熄火。");
            break;

        case 2:
            tiptext.text = ("提示:着陆的时候尽可能的慢慢着陆。");
            break;

        case 3:
            tiptext.text = ("提示：不要急速下降，否则你会坠机。");
            break;

        case 4:
            tiptext.text = ("提示：不要过度抬头。 你会失去空速。");
            break;

        case 5:
            tiptext.text = ("提示:襟翼可以帮助你的飞机着陆。");
            break;

        case 6:
            tiptext.text = ("提示:机轮故障？不要惊慌，请缓慢着陆。");
            break;

        case 7:
            tiptext.text = ("提示:如果你的引擎过热，降低空速，然后点击灭火器按钮。");
            break;

        case 8:
            tiptext.text = ("提示:不想等吗？可以使用快进按钮");
            break;

        case 9:
            tiptext.text = ("提示:随时控制你的飞行速度。");
            break;

        case 10:
            tiptext.text = ("提示:灰色箭头上的数字表示你的海拔高度。");
            break;

        case 11:
            tiptext.text = ("提示:灰色箭头表示你应该飞多高。");
            break;

        case 12:
            tiptext.text = ("提示:目标太难了？在目标面板中跳过它。");
            break;

        case 13:
            tiptext.text = ("提示:资金短缺？在“+”按钮观看视频获得");
            break;

        case 14:
            tiptext.text = ("提示:你的飞机使用一台发动机就能到达目的地。");
            break;

        case 15:
            tiptext.text = ("提示:起飞时小心不要撞到鸟");
            break;

        case 16:
            tiptext.text = ("提示:检查任务标签");
            break;

        }
    }

	// Update is called once per frame
	void Update ()
	{
	    if (ready)
	    {
	        if (timer <= 0)
	        {
	            // A missing takeofftutorial key reads as 0, so a fresh install goes to the
	            // tutorial; any other value goes to mainMenu.
	            if (PlayerPrefs.GetInt("takeofftutorial", 0) == 0)
	            {
	                if (!loadingScene)
	                {
	                    loadingScene = true;
	                    // The tutorial flight's settings are stored before StartLoad so the loaded
	                    // scene can read them. Only one turbulence zone is used: turbnum is 1 and
	                    // the second to fourth start and end pairs are zeroed.
	                    PlayerPrefs.SetInt("continueprice", 10);
	                    PlayerPrefs.SetInt("minmoney", 25);
	                    PlayerPrefs.SetFloat("divide", 4);
	                    PlayerPrefs.SetFloat("finalhight", 0.39f);
	                    PlayerPrefs.SetFloat("gearsmoke", 2.5f);
	                    PlayerPrefs.SetFloat("minspeed", 695f);
	                    PlayerPrefs.SetFloat("maxspeed", 1580f);
	                    PlayerPrefs.SetInt("passnum", 0);
	                    PlayerPrefs.SetFloat("readytodec", 5288f);
	                    PlayerPrefs.SetFloat("radio1start", 1000f);
	                    PlayerPrefs.SetFloat("radio1end", 1500f);
	                    PlayerPrefs.SetFloat("radio2start", 6000f);
	                    PlayerPrefs.SetFloat("radio2end", 6300f);
	                    PlayerPrefs.SetInt("sickAfterRadio", 30);
	                    PlayerPrefs.SetInt("great", 0);
	                    PlayerPrefs.SetInt("ok", 0);
	                    PlayerPrefs.SetFloat("flightTime", 0f);
	                    PlayerPrefs.SetInt("moneyMulti", 1);
	                    PlayerPrefs.SetFloat("foodStart", 2000f);
	                    PlayerPrefs.SetFloat("foodend", 3000);
	                    PlayerPrefs.SetInt("sicknum", 4);
	                    PlayerPrefs.SetFloat("startrunway", 6487);
	                    PlayerPrefs.SetFloat("endrunway", 7027);
	                    PlayerPrefs.SetInt("turbnum", 1);
	                    PlayerPrefs.SetFloat("turb1start", 3400);
	                    PlayerPrefs.SetFloat("turb1end", 3401);
	                    PlayerPrefs.SetFloat("turb2start", 0);
	                    PlayerPrefs.SetFloat("turb2end", 0);
	                    PlayerPrefs.SetFloat("turb3start", 0);
	                    PlayerPrefs.SetFloat("turb3end", 0);
	                    PlayerPrefs.SetFloat("turb4start", 0);
	                    PlayerPrefs.SetFloat("turb4end", 0);
	                    PlayerPrefs.SetFloat("speed", 2500);
	                    PlayerPrefs.SetFloat("fueldis", 3515);
	                    PlayerPrefs.SetFloat("soundpitch", 0.005f);
	                    PlayerPrefs.SetInt("speedadd", 5);
	                    PlayerPrefs.SetFloat("speedmove", 8);
	                    PlayerPrefs.SetFloat("backstartmove", 6088);
	                    PlayerPrefs.SetFloat("backgroundlim", 8.3f);
	                    PlayerPrefs.SetFloat("foregroundlim", 8.3f);
	                    PlayerPrefs.SetFloat("citymove", 23f);
	                    // whatlevel and nameForStars both hold the same name that is passed to
	                    // StartLoad.
	                    PlayerPrefs.SetString("whatlevel", "tutorialTakeoff");
	                    PlayerPrefs.SetString("nameForStars", "tutorialTakeoff");
	                    LoadingManager.instance.StartLoad("tutorialTakeoff");
	                }
	            }
	            else if (!loadingScene)
	            {
	                loadingScene = true;
	                // mainMenu is loaded directly with Application.LoadLevel, not through
	                // LoadingManager as the tutorial is.
	                Application.LoadLevel("mainMenu");
	            }
	        }
	        else
	        {
	            // Counts timer down by frame time; a positive timer would delay the load by that
	            // many seconds.
	            timer -= Time.deltaTime;
	        }
	    }

	
	}
}
