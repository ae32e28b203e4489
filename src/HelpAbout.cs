/*
 * Builds the About dialog. The constructor places a text block, an OK button and a bitmap at fixed
 * positions, then calls PostInit. PostInit fills in the text and adds the web-link controls. These
 * depend on the visual theme: one SysLink with two anchors when themes are on, otherwise two
 * labels each paired with an underlined HyperLink. The OK button closes the dialog through
 * PushButton1.
 */
using System;
using Vulcan;
using Vulcan.Internal;
using Vulcan.VO;

public class HelpAbout : DialogWindow
{
    protected FixedText oDCAboutText;
    protected PushButton oCCPushButton1;
    protected FixedBitmap oDCFixedBitmap1;

    /// <summary>
    /// Takes the parent and an extra value as loose arguments, and any one not passed is NIL. The
    /// base dialog is loaded by the name HelpAbout with a true flag, where the splash screen passes
    /// false.
    /// </summary>
    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public HelpAbout(params __Usual[] args)
        : base((args != null && args.Length >= 1) ? args[0] : default(__Usual), (__Usual)"HelpAbout", (__Usual)true)
    {
        __Usual oParent = (args != null && args.Length >= 1) ? args[0] : default(__Usual);
        __Usual uExtra = (args != null && args.Length >= 2) ? args[1] : default(__Usual);

        Caption = (__Usual)"About StandardMDISQL";
        Size = __Usual.op_Implicit((object)new Dimension((__Usual)440, (__Usual)240));

        oDCAboutText = new FixedText(__Usual.op_Implicit((object)this), (__Usual)StandardMDISQL.Exe.HelpAboutIds.HELPABOUT_ABOUTTEXT,
            __Usual.op_Implicit((object)new Point((__Usual)70, (__Usual)55)),
            __Usual.op_Implicit((object)new Dimension((__Usual)350, (__Usual)130)));
        ((Control)oDCAboutText).Show();

        oCCPushButton1 = new PushButton(__Usual.op_Implicit((object)this), (__Usual)StandardMDISQL.Exe.HelpAboutIds.HELPABOUT_PUSHBUTTON1,
            __Usual.op_Implicit((object)new Point((__Usual)350, (__Usual)10)),
            __Usual.op_Implicit((object)new Dimension((__Usual)75, (__Usual)25)));
        ((Control)oCCPushButton1).HyperLabel = __Usual.op_Implicit((object)new HyperLabel((__Usual)"PushButton1", (__Usual)"OK"));
        ((Control)oCCPushButton1).Show();

        oDCFixedBitmap1 = new FixedBitmap(__Usual.op_Implicit((object)this), (__Usual)StandardMDISQL.Exe.HelpAboutIds.HELPABOUT_FIXEDBITMAP1,
            __Usual.op_Implicit((object)new Point((__Usual)10, (__Usual)140)),
            __Usual.op_Implicit((object)new Dimension((__Usual)48, (__Usual)48)));
        ((Control)oDCFixedBitmap1).Show();

        // Runs last so every control above exists when PostInit fills and extends the dialog.
        PostInit(oParent, uExtra);
    }

    /// <summary>
    /// Handler for the OK button, whose hyper label carries the name PushButton1; it closes the
    /// dialog and returns the dialog itself.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual PushButton1(params __Usual[] args)
    {
        EndDialog();
        return __Usual.op_Implicit((object)this);
    }

    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public override __Usual PostInit(params __Usual[] args)
    {
        SysLink oSysLink;
        FixedText oFixedText;
        HyperLink oHyperLink;
        Font oFont;
        string cLinkText = "";
        string cVersion = "";

        cVersion = VulcanRTFuncs.Functions.Version();
        // Keeps only the text after the last space of the runtime version string. For "A B C",
        // RAt2 finds the space at position 4 and SubStr starts at 5, giving "C". With no space,
        // RAt2 gives 0 and the whole string is kept.
        cVersion = VulcanRTFuncs.Functions.SubStr((__Usual)cVersion, (__Usual)checked(VulcanRTFuncs.Functions.RAt2(" ", cVersion) + 1u));

        ((TextControl)oDCAboutText).CurrentText = (__Usual)(
            "\r Visual Objects Standard Application" +
            "\r" +
            "\r Version " + cVersion + "\r" +
            "\r © 1994-2008 Kestrel Software Dev. Inc.& Harbor Int");
        // SysLink renders the anchor tags as clickable links, so one control carries both
        // addresses when themes are on; id -1 marks controls with no resource id.
        if (VulcanVOGUIClasses.Functions.IsThemeEnabled())
        {
            cLinkText = "Visit <A HREF=\"http://www.kestrelsoft.example\">Kestrel</A> and <A HREF=\"http://www.voproduct.example\">Visual Objects</A> on the web!";
            oSysLink = new SysLink(__Usual.op_Implicit((object)this), (__Usual)(-1),
                __Usual.op_Implicit((object)new Point((__Usual)10, (__Usual)5)),
                __Usual.op_Implicit((object)new Dimension((__Usual)300, (__Usual)20)),
                (__Usual)cLinkText);
            ((Control)oSysLink).Show();
        }
        else
        {
            // Without themes, each label is paired with a HyperLink at x 190 on the same row: y 25
            // for the first address and y 5 for the second.
            cLinkText = "Visit Kestrel on the web:";
            oFixedText = new FixedText(__Usual.op_Implicit((object)this), (__Usual)(-1),
                __Usual.op_Implicit((object)new Point((__Usual)10, (__Usual)25)),
                __Usual.op_Implicit((object)new Dimension((__Usual)200, (__Usual)20)),
                (__Usual)cLinkText);
            ((Control)oFixedText).Show();

            cLinkText = "Visit Visual Objects on the web:";
            oFixedText = new FixedText(__Usual.op_Implicit((object)this), (__Usual)(-1),
                __Usual.op_Implicit((object)new Point((__Usual)10, (__Usual)5)),
                __Usual.op_Implicit((object)new Dimension((__Usual)200, (__Usual)20)),
                (__Usual)cLinkText);
            ((Control)oFixedText).Show();

            // Each link gets its own underlined font object rather than sharing one.
            oFont = new Font(default(__Usual), (__Usual)8, (__Usual)"Microsoft Sans Serif");
            oFont.Underline = (__Usual)true;

            // Created with a zero size and resized only after its font is set.
            oHyperLink = new HyperLink(__Usual.op_Implicit((object)this), (__Usual)(-1),
                __Usual.op_Implicit((object)new Point((__Usual)190, (__Usual)25)),
                __Usual.op_Implicit((object)new Dimension((__Usual)0, (__Usual)0)),
                (__Usual)"http://www.kestrelsoft.example");
            ((TextControl)oHyperLink).ControlFont = __Usual.op_Implicit((object)oFont);
            ((Control)oHyperLink).Size = __Usual.op_Implicit((object)new Dimension((__Usual)150, (__Usual)20));
            ((TextControl)oHyperLink).TextColor = __Usual.op_Implicit((object)new Color((__Usual)1));
            // Sets underline again on the font as read back from ControlFont.
            VulcanRTFuncs.Functions.IVarPut(__Usual.ToObject(((TextControl)oHyperLink).ControlFont), "underline", (__Usual)true);
            ((Control)oHyperLink).Show();

            oFont = new Font(default(__Usual), (__Usual)8, (__Usual)"Microsoft Sans Serif");
            oFont.Underline = (__Usual)true;

            oHyperLink = new HyperLink(__Usual.op_Implicit((object)this), (__Usual)(-1),
                __Usual.op_Implicit((object)new Point((__Usual)190, (__Usual)5)),
                __Usual.op_Implicit((object)new Dimension((__Usual)0, (__Usual)0)),
                (__Usual)"http://www.voproduct.example");
            ((TextControl)oHyperLink).ControlFont = __Usual.op_Implicit((object)oFont);
            ((Control)oHyperLink).Size = __Usual.op_Implicit((object)new Dimension((__Usual)150, (__Usual)20));
            ((TextControl)oHyperLink).TextColor = __Usual.op_Implicit((object)new Color((__Usual)1));
            VulcanRTFuncs.Functions.IVarPut(__Usual.ToObject(((TextControl)oHyperLink).ControlFont), "underline", (__Usual)true);
            ((Control)oHyperLink).Show();
        }
        return default(__Usual);
    }
}
