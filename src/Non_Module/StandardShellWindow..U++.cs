using Vulcan;
using Vulcan.Internal;
using Vulcan.VO;

public class StandardShellWindow : ShellWindow
{
    [ClipperCallingConvention(new string[] { "oOwner" })]
    public StandardShellWindow(params __Usual[] args) : base(args)
    {
        Caption = (__Usual)"Standard MDI SQL Application";
    }
}
