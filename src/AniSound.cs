/*
 * Static wrappers that play named clips through the SCSound singleton, so callers pick a sound by
 * method rather than by string. OnInitScript sets the shared defaultPath to "Animals/" and is
 * called from AniLevelSelect.Start and from the navigation singleton's setup. Most effects go
 * through Play with false. A few take a GameObject and use Play's GameObject overload, the bgm
 * methods use PlayBackgroundMusic with 1, and pingtu_zhu_Stop calls Stop. Several method pairs
 * differ only by suffix and play the same clip.
 */
using UnityEngine;

public class AniSound : SCSound
{
	/// <summary>
	/// Because this static method assigns defaultPath, that member is static on SCSound, and the
	/// value holds for every later call until it is set again.
	/// </summary>
	public static void OnInitScript() 
	{
		defaultPath = "Animals/";
	}

	/// <summary>
	/// AniLevelSelect.OnClick plays this before its lock check, so clicks on locked buttons sound
	/// too.
	/// </summary>
	public static void button_kaishi_dianji()
	{
		Single.Play("button_kaishi_dianji" , false);
	}

	/// <summary>
	/// window_tanchu_01, window_tanchu_02 and window_tanchu all pass "window_tanchu";
	/// AniJigsawEvent.OnButtonUpdate uses the last of these.
	/// </summary>
	public static void window_tanchu_01()
	{
		Single.Play("window_tanchu" , false);
	}

	public static void window_tanchu_02()
	{
		Single.Play("window_tanchu" , false);
	}

	/// <summary>
	/// button_fanhui_dianji and button_fanhui_dianji_01 pass the same clip;
	/// AniJigsawEvent.OnButtonBack uses the _01 form.
	/// </summary>
	public static void button_fanhui_dianji()
	{
		Single.Play("button_fanhui_dianji" , false);
	}

	public static void daoju_diaoluo()
	{
		Single.Play("daoju_diaoluo" , false);
	}

	/// <summary>
	/// AniHandle.OnTouchUp plays this only when the drop matched a shadow; daoju_fanghao_01 plays
	/// the same clip.
	/// </summary>
	public static void daoju_fanghao()
	{
		Single.Play("daoju_fanghao" , false);
	}

	public static void daoju_tanhui()
	{
		Single.Play("daoju_tanhui" , false);
	}

	/// <summary>
	/// Played on every AniHandle touch down, before the drag begins; daoju_dianji_01 plays the same
	/// clip.
	/// </summary>
	public static void daoju_dianji(){
		Single.Play("daoju_dianji" , false);
	}

	public static void changjing_laohu()
	{
		Single.Play("changjing_laohu" , false);
	}

	public static void changjing_houzi()
	{
		Single.Play("changjing_houzi" , false);
	}

	public static void changjing_banma()
	{
		Single.Play("changjing_banma" , false);
	}

	public static void changjing_daxiang()
	{
		Single.Play("changjing_daxiang" , false);
	}

	public static void changjing_shizi()
	{
		Single.Play("changjing_shizi" , false);
	}

	public static void changjing_gou()
	{
		Single.Play("changjing_gou" , false);
	}

	public static void chanjing_niu()
	{
		Single.Play("chanjing_niu" , false);
	}

	public static void chanjing_jingyu()
	{
		Single.Play("chanjing_jingyu" , false);
	}


	public static void button_fanhui_dianji_01()
	{
		Single.Play("button_fanhui_dianji" , false);
	}

	public static void window_tanchu()
	{
		Single.Play("window_tanchu" , false);
	}

	public static void daoju_zhakai()
	{
		Single.Play("daoju_zhakai" , false);
	}

	public static void daoju_dianji_01()
	{
		Single.Play("daoju_dianji" , false);
	}

	public static void daoju_songkai(){
		Single.Play("daoju_songkai" , false);
	}

	public static void daoju_fanghao_01()
	{
		Single.Play("daoju_fanghao" , false);
	}
	
	public static void pingtu_huanghu01()
	{
		Single.Play("pingtu_huanghu01" , false);
	}

	public static void pingtu_huanghu02()
	{
		Single.Play("" , false);
	}

	public static void pingtu_huanghu03()
	{
		Single.Play("" , false);
	}

	public static void pingtu_huanghu04()
	{
		Single.Play("" , false);
	}

	public static void pingtu_xiong()
	{
		Single.Play("pingtu_xiong" , false);
	}

	public static void pingtu_laohu()
	{
		Single.Play("pingtu_laohu" , false);
	}

	public static void pingtu_houzi()
	{
		Single.Play("pingtu_houzi" , false);
	}

	public static void pingtu_huli()
	{
		Single.Play("pingtu_huli" , false);
	}

	public static void pingtu_songshu()
	{
		Single.Play("pingtu_songshu" , false);
	}

	public static void pingtu_tuzi()
	{
		Single.Play("pingtu_tuzi" , false);
	}

	public static void pingtu_shizi()
	{
		Single.Play("pingtu_shizi" , false);
	}

	public static void pingtu_banma()

	{
		Single.Play("pingtu_banma" , false);
	}

	public static void pingtu_daxiang()
	{
		Single.Play("pingtu_daxiang" , false);
	}

	public static void pingtu_tuoniao()

	{
		Single.Play("pingtu_tuoniao" , false);
	}


	/// <summary>
	/// Passes g to Play's GameObject overload instead of the bool one; pingtu_gou, pingtu_zhu and
	/// pingtu_yuyoudong do the same.
	/// </summary>
	public static void pingtu_eyu(GameObject g)
	{
		Single.Play("pingtu_eyu" , g);
	}

	public static void pingtu_changjinglu()
	{
		Single.Play("pingtu_changjinglu" , false);
	}

	public static void pingtu_ji()
	{
		Single.Play("pingtu_ji" , false);
	}

	public static void pingtu_ya()
	{
		Single.Play("pingtu_ya" , false);
	}

	public static void pingtu_mao()
	{
		Single.Play("pingtu_mao" , false);
	}

	public static void pingtu_gou(GameObject g)
	{
		Single.Play("pingtu_gou" , g);
	}

	public static void pingtu_zhu(GameObject g)
	{
		Single.Play("pingtu_zhu" , g);
	}

	public static void pingtu_zhu_Stop()
	{
		Single.Stop(1);
	}

	public static void pingtu_niu()
	{
		Single.Play("pingtu_niu" , false);
	}

	public static void pingtu_haima()
	{
		Single.Play("pingtu_haima" , false);
	}

	public static void pingtu_shayu()
	{
		Single.Play("pingtu_shayu" , false);
	}

	public static void pingtu_jingyu()
	{
		Single.Play("pingtu_jingyu" , false);
	}

	/// <summary>
	/// Same clip as pingtu_haima.
	/// </summary>
	public static void pingtu_haima_01()
	{
		Single.Play("pingtu_haima" , false);
	}

	public static void pingtu_zhangyu()
	{
		Single.Play("pingtu_zhangyu" , false);
	}

	/// <summary>
	/// Same clip as pingtu_zhangyu.
	/// </summary>
	public static void pingtu_zhangyu_01()
	{
		Single.Play("pingtu_zhangyu" , false);
	}

	public static void pingtu_shuimu()
	{
		Single.Play("pingtu_shuimu" , false);
	}

	public static void pingtu_yuyoudong(GameObject g)
	{
		Single.Play("pingtu_yuyoudong" , g);
	}

	public static void pingtu_yuquen()
	{
		Single.Play("pingtu_yuquen" , false);
	}


	/// <summary>
	/// Same call shape as the bgm_02 to bgm_05 methods, but OnLevelSelect does not choose it.
	/// </summary>
	public static void bgm_01()
	{
		Single.PlayBackgroundMusic("bgm_01" , 1);
	}
	
	/// <summary>
	/// OnLevelSelect picks bgm_02 for Forest, bgm_03 for Africa, bgm_04 for Farm and bgm_05 for
	/// Ocean.
	/// </summary>
	public static void bgm_02()
	{
		Single.PlayBackgroundMusic("bgm_02" , 1);
	}
	
	public static void bgm_03()
	{
		Single.PlayBackgroundMusic("bgm_03" , 1);
	}
	
	public static void bgm_04()
	{
		Single.PlayBackgroundMusic("bgm_04" , 1);
	}
	
	public static void bgm_05()
	{
		Single.PlayBackgroundMusic("bgm_05" , 1);
	}
	
	public static void word_Monkey()
	{
		Single.Play("word_Monkey" , false);
	}

	public static void word_Squirrel()
	{
		Single.Play("word_Squirrel" , false);
	}

	public static void word_Rabbit()
	{
		Single.Play("word_Rabbit" , false);
	}

	public static void word_Tiger()
	{
		Single.Play("word_Tiger" , false);
	}

	public static void word_Bear()
	{
		Single.Play("word_Bear" , false);
	}

	public static void word_Fox()
	{
		Single.Play("word_Fox" , false);
	}

	public static void word_Lion()
	{
		Single.Play("word_Lion" , false);
	}

	public static void word_Giraffe()
	{
		Single.Play("word_Giraffe" , false);
	}
	public static void word_Elephant()
	{
		Single.Play("word_Elephant" , false);
	}

	public static void word_Crocodile()
	{
		Single.Play("word_Crocodile" , false);
	}

	public static void word_Zebra()
	{
		Single.Play("word_Zebra" , false);
	}

	public static void word_Ostrich()
	{
		Single.Play("word_Ostrich" , false);
	}

	public static void word_Cow()
	{
		Single.Play("word_Cow" , false);
	}

	public static void word_Chicken()
	{
		Single.Play("word_Chicken" , false);
	}

	public static void word_Duck()
	{
		Single.Play("word_Duck" , false);
	}

	public static void word_Cat()
	{
		Single.Play("word_Cat" , false);
	}

	public static void word_Dog()
	{
		Single.Play("word_Dog" , false);
	}

	public static void word_Pig()
	{
		Single.Play("word_Pig" , false);
	}

	public static void word_Whale()
	{
		Single.Play("word_Whale" , false);
	}

	public static void word_Shark()
	{
		Single.Play("word_Shark" , false);
	}

	public static void word_Fish()
	{
		Single.Play("word_Fish" , false);
	}
	
	public static void word_Jellyfish()
	{
		Single.Play("word_Jellyfish" , false);
	}
	
	public static void word_Lobster()
	{
		Single.Play("word_Seahorse" , false);
	}
	
	public static void word_Octopus()
	{
		Single.Play("word_Octopus" , false);
	}

	public static void changjing_xiong()
	{
		Single.Play("changjing_xiong" , false);
	}

	public static void chanjing_muji()
	{
		Single.Play("chanjing_muji" , false);	
	}

	public static void chanjing_tuzi()
	{
		Single.Play("chanjing_tuzi" , false);	
	}

	public static void pingtu_poke()
	{
		Single.Play("pingtu_poke" , false);
	}

	/// <summary>
	/// AniLevelSelect.OnClick plays this after stopping the background music and before flagging
	/// the load.
	/// </summary>
	public static void window_moshi()
	{
		Single.Play("window_moshi" , false);
	}

	public static void pingtu_huangdong()
	{
		Single.Play("pingtu_huangdong" , false);
	}

	public static void pingtu_weiba()
	{
		Single.Play("pingtu_weiba" , false);
	}

	public static void pingtu_xiaojichuxian()
	{
		Single.Play("pingtu_xiaojichuxian" , false);
	}
}
