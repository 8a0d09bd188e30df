/*
 * Plays the main-screen intro. It pulse-scales its own object, shifts five buttons upward, and
 * after half a second animates them back to their recorded positions through Animation2D.
 * FetchActualPosition must run before the buttons are shifted, so the stored positions are the
 * resting ones. stopAllAnimationOfMainScreenAtTimeOfLeave undoes whatever stage the intro has
 * reached.
 */
using UnityEngine;
using PRIDALIN;
using UnityEngine.SceneManagement;


public class TestAnimation : MonoBehaviour
{

    public bool Execute;
    
    #region Buttons
    public GameObject SettingButton;
    public GameObject PlayButton;
    public GameObject FaceBukShareButton;
    public GameObject GameCenterButton;
    public GameObject ShopingButton;
    #endregion


    #region Animation
    public PRIDALINAnimationCurve SettingButtonCurve;
    #endregion

    /// <summary>
    /// These are resting positions. startAnimation animates back to them, and the stop method snaps
    /// the buttons back to them.
    /// </summary>
    public Vector3 SettingButtonActualPosition_Vector;
    public Vector3 PlayButtonActualPosition_Vector;
    public Vector3 FaceBukShareButtonActualPosition_Vector;
    public Vector3 GameCenterButtonActualPosition_Vector;
    public Vector3 ShopScreenButton_Vector;
    public PRIDALINAnimationCurve DoTest;
 
   
    void Awake()
    {
        Animation2D.CacheAnimation2D(1);
    }
    void Start()
    {
        // Each curve goes through CorrectThePRIDALINCurve before it is handed to Animation2D, here
        // or in startAnimation.
        DoTest.CorrectThePRIDALINCurve();

        SettingButtonCurve.CorrectThePRIDALINCurve();
        var originalScale = new Vector3(8.070139f, 7.565762f, 7.565762f);

        // The target is 1.1 times a fixed scale, for example x goes from 8.070139 to about 8.877.
        // The animation uses a new curve built from DoTest.Curve_X.
        Animation2D.DoAnimate(transform, originalScale * 1.1f, Animation2D.AnimationMode.Scale, true, 2f, 
                                new PRIDALINAnimationCurve(DoTest.Curve_X), 2f, new Vector3(1f,1f,1f));
        MainScreenButtonAnimationStart();
    }

    void MainScreenButtonAnimationStart()
    {
        FetchActualPosition();
        // Subtracting Vector3.down adds to y, so Setting and Play move up by 20. For example, y 0
        // becomes 20. The other three buttons move up by 15 or 20 through Vector3.up.
        SettingButton.transform.localPosition = SettingButton.transform.localPosition - Vector3.down * 20f;
        PlayButton.transform.localPosition = PlayButton.transform.localPosition - Vector3.down * 20f;
        FaceBukShareButton.transform.localPosition = FaceBukShareButton.transform.localPosition + Vector3.up * 15f;
        GameCenterButton.transform.localPosition = GameCenterButton.transform.localPosition + Vector3.up * 15f;
        ShopingButton.transform.localPosition = ShopingButton.transform.localPosition + Vector3.up * 20f;
        // This delay gives the shifted layout half a second before the buttons animate back.
        Invoke("startAnimation", .5f);
    }

    void FetchActualPosition()
    {
        SettingButtonActualPosition_Vector = SettingButton.transform.localPosition;
        PlayButtonActualPosition_Vector = PlayButton.transform.localPosition;
        FaceBukShareButtonActualPosition_Vector = FaceBukShareButton.transform.localPosition;
        GameCenterButtonActualPosition_Vector = GameCenterButton.transform.localPosition;
        ShopScreenButton_Vector = ShopingButton.transform.localPosition;
    }

    void startAnimation()
    {
        // Every button animates to its stored position with the shared SettingButtonCurve. Only
        // the fifth argument differs: 0.2 for Setting and Play, 1 for FaceBukShare and GameCenter,
        // and 1.8 for Shopping.
        Animation2D.DoAnimate(SettingButton.transform,  SettingButtonActualPosition_Vector, Animation2D.AnimationMode.Position,false,.2f,SettingButtonCurve,.8f,new Vector3(1,1,0));
        Animation2D.DoAnimate(PlayButton.transform,  PlayButtonActualPosition_Vector, Animation2D.AnimationMode.Position,false,.2f,SettingButtonCurve,.8f,new Vector3(1,1,0));
        Animation2D.DoAnimate(FaceBukShareButton.transform,  FaceBukShareButtonActualPosition_Vector, Animation2D.AnimationMode.Position,false,1f,SettingButtonCurve,.8f,new Vector3(1,1,0));
        Animation2D.DoAnimate(GameCenterButton.transform,  GameCenterButtonActualPosition_Vector, Animation2D.AnimationMode.Position,false,1f,SettingButtonCurve,.8f,new Vector3(1,1,0));
        Animation2D.DoAnimate(ShopingButton.transform,  ShopScreenButton_Vector, Animation2D.AnimationMode.Position,false,1.8f,SettingButtonCurve,.8f,new Vector3(1,1,0));
    }

    /// <summary>
    /// This cancels startAnimation if it has not fired yet and stops all Animation2D animations on
    /// the five buttons. It then snaps each button to its stored position, so leaving mid-intro
    /// never leaves a button shifted.
    /// </summary>
    public void stopAllAnimationOfMainScreenAtTimeOfLeave()
    {
        CancelInvoke("startAnimation");
        Animation2D.StopAndRemoveAllAnimations(SettingButton.transform);
        Animation2D.StopAndRemoveAllAnimations(PlayButton.transform);
        Animation2D.StopAndRemoveAllAnimations(FaceBukShareButton.transform);
        Animation2D.StopAndRemoveAllAnimations(GameCenterButton.transform);
        Animation2D.StopAndRemoveAllAnimations(ShopingButton.transform);
        SettingButton.transform.localPosition = SettingButtonActualPosition_Vector;
        PlayButton.transform.localPosition = PlayButtonActualPosition_Vector;
        FaceBukShareButton.transform.localPosition = FaceBukShareButtonActualPosition_Vector;
        GameCenterButton.transform.localPosition = GameCenterButtonActualPosition_Vector;
        ShopingButton.transform.localPosition = ShopScreenButton_Vector;
    }
}
