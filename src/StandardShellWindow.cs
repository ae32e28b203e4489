/*
 * Builds the application's shell window. It shows a splash screen first when the module switch is
 * on, then sets the caption. It registers a Help menu whose About item reaches HelpAbout by that
 * label name, and HelpAbout opens the About window owned by this shell.
 */
using Vulcan;
using Vulcan.Internal;
using Vulcan.VO;

public class StandardShellWindow : ShellWindow
{
    [ClipperCallingConvention(new string[] { "oOwner" })]
    public StandardShellWindow(params __Usual[] args) : base(args)
    {
        Menu oMenu;

        if (StandardMDISQL.Exe.Functions.__APPWIZ__MODSPLASHSCREEN)
        {
            ((Window)new SplashScreen(__Usual.op_Implicit((object)this))).Show();
        }

        Caption = (__Usual)"Standard MDI SQL Application";

        oMenu = new Menu();
        oMenu.RegisterItem((__Usual)StandardMDISQL.Exe.Functions.IDM_EmptyShellMenu_Help_ID,
            __Usual.op_Implicit((object)new HyperLabel((__Usual)"_Help", (__Usual)"&Help")));
        // The third argument hangs About under Help, so Help must be registered before it.
        oMenu.RegisterItem((__Usual)StandardMDISQL.Exe.Functions.IDM_EmptyShellMenu_Help_About_ID,
            __Usual.op_Implicit((object)new HyperLabel((__Usual)"HelpAbout", (__Usual)"&About...")),
            (__Usual)StandardMDISQL.Exe.Functions.IDM_EmptyShellMenu_Help_ID);
        Menu = __Usual.op_Implicit((object)oMenu);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual HelpAbout(params __Usual[] args)
    {
        ((Window)new HelpAbout(__Usual.op_Implicit((object)this))).Show();
        return default(__Usual);
    }
}
