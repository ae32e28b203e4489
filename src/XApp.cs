/*
 * Application object whose Start runs the Initialize hook, opens the standard shell window
 * maximized, then runs the message loop until the application ends.
 */
using Vulcan;
using Vulcan.Internal;
using Vulcan.VO;

public class XApp : App
{
    [ClipperCallingConvention(new string[] { "oOwner" })]
    public XApp(params __Usual[] args) : base(args)
    {
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Start(params __Usual[] args)
    {
        const int SW_SHOWMAXIMIZED = 3;
        StandardShellWindow oWindow;

        Initialize();

        oWindow = new StandardShellWindow(__Usual.op_Implicit((object)this));
        ((Window)oWindow).Show((__Usual)SW_SHOWMAXIMIZED);

        Exec();

        return default(__Usual);
    }

    /// <summary>
    /// Empty virtual hook that returns NIL; a subclass can override it to prepare state before the
    /// shell window opens.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Initialize(params __Usual[] args)
    {
        return default(__Usual);
    }
}
