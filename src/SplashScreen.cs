/*
 * Shows a small loading window that stays on top and removes itself when a one-time timer fires.
 */
using Vulcan;
using Vulcan.Internal;
using Vulcan.VO;

public class SplashScreen : DialogWindow
{
    protected FixedText oDCSplashText;

    /// <summary>
    /// Loaded from the SplashScreen resource with a false flag; the parent is the first argument,
    /// or NIL if none is passed.
    /// </summary>
    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public SplashScreen(params __Usual[] args)
        : base((args != null && args.Length >= 1) ? args[0] : default(__Usual), (__Usual)"SplashScreen", (__Usual)false)
    {
        Caption = (__Usual)"Standard MDI SQL Application";
        Size = __Usual.op_Implicit((object)new Dimension((__Usual)340, (__Usual)160));

        oDCSplashText = new FixedText(__Usual.op_Implicit((object)this), (__Usual)StandardMDISQL.Exe.SplashScreenIds.SPLASHSCREEN_SPLASHTEXT,
            __Usual.op_Implicit((object)new Point((__Usual)60, (__Usual)40)),
            __Usual.op_Implicit((object)new Dimension((__Usual)210, (__Usual)50)),
            (__Usual)"Visual Objects Standard Application\r\rLoading...");
        ((Control)oDCSplashText).Show();
    }

    /// <summary>
    /// Called when the timer registered in Show fires; destroying the window ends the splash.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public override __Usual Timer(params __Usual[] args)
    {
        ((VObject)this).Destroy();
        return __Usual.op_Implicit((object)this);
    }

    [ClipperCallingConvention(new string[] { "kShowState" })]
    public override unsafe __Usual Show(params __Usual[] args)
    {
        const uint SWP_NOSIZE = 0x0001;
        const uint SWP_NOMOVE = 0x0002;
        __Usual kShowState = (args != null && args.Length >= 1) ? args[0] : default(__Usual);

        base.Show(kShowState);
        // HWND_TOPMOST keeps the splash above other windows; NOSIZE plus NOMOVE (1 + 2 = 3) makes
        // the zero position and size arguments ignored.
        VulcanVOWin32APILibrary.Functions.SetWindowPos(Handle(), Functions.HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE + SWP_NOMOVE);
        // Registers a one-time timer with interval 3, which later triggers Timer.
        RegisterTimer((__Usual)3, (__Usual)true);
        VulcanVOGUIClasses.Functions.GetAppObject().Exec((__Usual)1);
        // Blocks the calling thread for one second before Show returns.
        VulcanVOWin32APILibrary.Functions.Sleep(1000u);
        return default(__Usual);
    }
}
