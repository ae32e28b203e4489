// Stand-in for VO's GUI classes and Win32 API library: only the members that StandardMDISQL calls,
// written from those calls; System.Windows.Forms does the windowing.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using Vulcan;
using Vulcan.VO;
using SD = System.Drawing;
using WF = System.Windows.Forms;

namespace Vulcan.Internal
{
    public static class Module1
    {
        // As in Vulcan, an error while the application runs leaves Exec() for the start function.
        public static void AppInit() => WF.Application.SetUnhandledExceptionMode(WF.UnhandledExceptionMode.ThrowException);

        public static void AppExit() => App.oRunning = null;
    }
}

namespace VulcanVOWin32APILibrary
{
    public static class Functions
    {
        /// <summary>
        /// hWnd is ignored, so the box gets no owner window, unlike Win32 MessageBox, which makes
        /// that window the box's owner.
        /// </summary>
        public static int MessageBox(int hWnd, __Psz pszText, __Psz pszCaption, uint uType) =>
            MessageBox(pszText.ToString(), pszCaption.ToString(), uType);

        // The MB_ values are those of MessageBoxButtons, MessageBoxIcon and DialogResult.
        internal static int MessageBox(string cText, string cCaption, uint uType) =>
            (int)WF.MessageBox.Show(cText, cCaption, (WF.MessageBoxButtons)(uType & 0xF), (WF.MessageBoxIcon)(uType & 0xF0));

        // Orders the window only: its callers pass SWP_NOSIZE + SWP_NOMOVE.
        public static unsafe bool SetWindowPos(void* hWnd, void* hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags)
        {
            ((WF.Form)WF.Control.FromHandle((IntPtr)hWnd)).TopMost = hWndInsertAfter == Vulcan.VO.Functions.HWND_TOPMOST;
            // Returns true whatever happens. Any hWndInsertAfter other than HWND_TOPMOST just
            // clears TopMost, where Win32 would place the window behind that handle.
            return true;
        }

        public static void Sleep(uint dwMilliseconds) => System.Threading.Thread.Sleep((int)dwMilliseconds);

        // Opens the address as ShellExecute does; on Unix, Mono's Process.Start does not, so xdg-open does.
        internal static void ShellOpen(string cAddress)
        {
            bool lUnix = Environment.OSVersion.Platform == PlatformID.Unix;
            Process.Start(lUnix ? "xdg-open" : cAddress, lUnix ? cAddress : "");
        }
    }
}

namespace VulcanVOGUIClasses
{
    public static class Functions
    {
        public static bool IsThemeEnabled() => WF.Application.RenderWithVisualStyles;

        public static App GetAppObject() => App.oRunning;
    }
}

namespace Vulcan.VO
{
    public static unsafe class Functions
    {
        public static readonly void* HWND_TOPMOST = (void*)(-1);
    }

    public class VObject
    {
        public virtual void Destroy()
        {
        }
    }

    public class App : VObject
    {
        internal static App oRunning;
        internal WF.Form oMainWindow;

        public App(params __Usual[] args) => oRunning = this;

        // Exec() runs until the window that the App owns closes; Exec(EXECWHILEEVENT) handles the pending events.
        public __Usual Exec(params __Usual[] args)
        {
            if (args.Length > 0 && (int)args[0] == 1)
            {
                WF.Application.DoEvents();
            }
            else
            {
                WF.Application.Run(oMainWindow);
            }
            return default(__Usual);
        }
    }

    public class Window : VObject
    {
        protected internal readonly WF.Form oWnd = new WF.Form();
        private WF.Timer oTimer;

        public Window(params __Usual[] args)
        {
            object oOwner = __Usual.ToObject(args[0]);
            oWnd.Tag = this;
            if (oOwner is App)
            {
                ((App)oOwner).oMainWindow = oWnd;
            }
            oWnd.Owner = (oOwner as Window)?.oWnd;
        }

        public __Usual Caption { set => oWnd.Text = (string)value; }

        public __Usual Size { set => oWnd.Size = ((Dimension)__Usual.ToObject(value)).oSize; }

        public __Usual Menu { set => oWnd.Menu = ((Vulcan.VO.Menu)__Usual.ToObject(value)).oMainMenu; }

        public unsafe void* Handle() => (void*)oWnd.Handle;

        public virtual __Usual Show(params __Usual[] args)
        {
            const int SW_SHOWMAXIMIZED = 3;
            // Only SW_SHOWMAXIMIZED changes the show state; any other value, minimized included,
            // shows the window normally, unlike VO, which passes the state on to ShowWindow.
            if (args.Length > 0 && (int)args[0] == SW_SHOWMAXIMIZED)
            {
                oWnd.WindowState = WF.FormWindowState.Maximized;
            }
            oWnd.Show();
            return default(__Usual);
        }

        public virtual __Usual PostInit(params __Usual[] args) => default(__Usual);

        public virtual __Usual Timer(params __Usual[] args) => default(__Usual);

        public void RegisterTimer(__Usual nInterval, __Usual lOneTime)
        {
            oTimer = new WF.Timer { Interval = (int)nInterval * 1000, Enabled = true };
            oTimer.Tick += (s, e) =>
            {
                oTimer.Enabled = !(bool)lOneTime;
                Timer();
            };
        }

        public override void Destroy()
        {
            oTimer?.Dispose();
            oWnd.Dispose();
        }

        // As VO does for a button click or a menu command: calls the window's method of that name, if it has one.
        internal void Dispatch(string cName) =>
            GetType().GetMethod(cName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase, null, new[] { typeof(__Usual[]) }, null)
                ?.Invoke(this, new object[] { new __Usual[0] });
    }

    public class ShellWindow : Window
    {
        public ShellWindow(params __Usual[] args) : base(args) => oWnd.IsMdiContainer = true;
    }

    // DialogWindow(oOwner, xResourceID, lModal): modal when lModal is TRUE or left out.
    public class DialogWindow : Window
    {
        private readonly bool lModal;

        /// <summary>
        /// The resource ID in args[1] is ignored, so the dialog starts empty and gets its controls
        /// only from code, unlike VO, which builds the dialog from that resource.
        /// </summary>
        public DialogWindow(params __Usual[] args) : base(args)
        {
            lModal = args.Length < 3 || (bool)args[2];
            oWnd.FormBorderStyle = WF.FormBorderStyle.FixedDialog;
            oWnd.StartPosition = WF.FormStartPosition.CenterScreen;
        }

        public override __Usual Show(params __Usual[] args)
        {
            if (!lModal)
            {
                return base.Show(args);
            }
            oWnd.ShowDialog(oWnd.Owner);
            return default(__Usual);
        }

        public void EndDialog() => oWnd.Close();
    }

    public class Menu : VObject
    {
        internal readonly WF.MainMenu oMainMenu = new WF.MainMenu();

        // There is no menu resource: the item goes under the item nParentID, or onto the menu bar.
        public void RegisterItem(__Usual nItemID, __Usual oHyperLabel, __Usual nParentID = default(__Usual))
        {
            HyperLabel oLabel = (HyperLabel)__Usual.ToObject(oHyperLabel);
            WF.Menu oParent = __Usual.ToObject(nParentID) == null ? oMainMenu : (WF.Menu)oMainMenu.MenuItems.Find(((int)nParentID).ToString(), true)[0];
            oParent.MenuItems.Add(new WF.MenuItem(oLabel.cCaption, (s, e) => ((Window)oMainMenu.GetForm().Tag).Dispatch(oLabel.cName))
            {
                Name = ((int)nItemID).ToString()
            });
        }
    }

    // The name by which a control or menu item reaches its owner's method, and its caption.
    public class HyperLabel : VObject
    {
        internal readonly string cName, cCaption;

        public HyperLabel(__Usual symName, __Usual cCaption)
        {
            cName = (string)symName;
            this.cCaption = (string)cCaption;
        }
    }

    public class Point : VObject
    {
        internal readonly SD.Point oPoint;

        public Point(__Usual nX, __Usual nY) => oPoint = new SD.Point((int)nX, (int)nY);
    }

    public class Dimension : VObject
    {
        internal readonly SD.Size oSize;

        public Dimension(__Usual nWidth, __Usual nHeight) => oSize = new SD.Size((int)nWidth, (int)nHeight);
    }

    public class Color : VObject
    {
        internal readonly SD.Color oColor;

        public Color(__Usual nRed, __Usual nGreen = default(__Usual), __Usual nBlue = default(__Usual)) =>
            oColor = SD.Color.FromArgb((int)nRed, (int)nGreen, (int)nBlue);
    }

    public class Font : VObject
    {
        private readonly SD.Font oFont;

        /// <summary>
        /// kFontFamily is ignored; the font is built from the face name and point size alone, where
        /// VO also passes the family when it creates the font.
        /// </summary>
        public Font(__Usual kFontFamily, __Usual nPointSize, __Usual sFontName) => oFont = new SD.Font((string)sFontName, (int)nPointSize);

        public __Usual Underline { get; set; }

        internal SD.Font Create() => new SD.Font(oFont, (bool)Underline ? SD.FontStyle.Underline : SD.FontStyle.Regular);
    }

    // Control(oOwner, xID, oPoint, oDimension, cText), placed as VO places it: from the bottom-left of the
    // owner's canvas, y upward, and above the controls made before it.
    public class Control : VObject
    {
        protected internal readonly WF.Control oCtl;
        protected readonly Window oOwner;
        private readonly SD.Point oOrigin;

        /// <summary>
        /// The ID in args[1] is ignored and no control is read from a resource, unlike VO, where a
        /// resource ID picks the control out of the owner's resource.
        /// </summary>
        protected Control(WF.Control oControl, __Usual[] args)
        {
            oCtl = oControl;
            oOwner = (Window)__Usual.ToObject(args[0]);
            oOrigin = ((Point)__Usual.ToObject(args[2])).oPoint;
            oCtl.Visible = false;
            oCtl.Text = args.Length > 4 ? (string)args[4] : "";
            oOwner.oWnd.Controls.Add(oCtl);
            oCtl.BringToFront();
            Size = args[3];
        }

        public __Usual Size
        {
            set
            {
                oCtl.Size = ((Dimension)__Usual.ToObject(value)).oSize;
                oCtl.Location = new SD.Point(oOrigin.X, oOwner.oWnd.ClientSize.Height - oOrigin.Y - oCtl.Height);
            }
        }

        public __Usual HyperLabel
        {
            set
            {
                oCtl.Name = ((Vulcan.VO.HyperLabel)__Usual.ToObject(value)).cName;
                oCtl.Text = ((Vulcan.VO.HyperLabel)__Usual.ToObject(value)).cCaption;
            }
        }

        public void Show() => oCtl.Visible = true;
    }

    public class TextControl : Control
    {
        private Font oFont;

        protected TextControl(WF.Control oControl, __Usual[] args) : base(oControl, args)
        {
        }

        public __Usual CurrentText { set => oCtl.Text = (string)value; }

        public __Usual ControlFont
        {
            get => __Usual.op_Implicit((object)oFont);
            set
            {
                oFont = (Font)__Usual.ToObject(value);
                oCtl.Font = oFont.Create();
            }
        }

        public __Usual TextColor { set => oCtl.ForeColor = ((Color)__Usual.ToObject(value)).oColor; }
    }

    public class FixedText : TextControl
    {
        public FixedText(params __Usual[] args) : base(new WF.Label(), args)
        {
        }
    }

    public class PushButton : TextControl
    {
        public PushButton(params __Usual[] args) : base(new WF.Button(), args) => oCtl.Click += (s, e) => oOwner.Dispatch(oCtl.Name);
    }

    // A blank placeholder: there is no bitmap resource.
    public class FixedBitmap : Control
    {
        public FixedBitmap(params __Usual[] args) : base(new WF.PictureBox(), args)
        {
        }
    }

    // Shows its address, underlined, and opens it when clicked.
    public class HyperLink : TextControl
    {
        public HyperLink(params __Usual[] args) : base(new WF.LinkLabel { AutoEllipsis = true }, args) =>
            ((WF.LinkLabel)oCtl).LinkClicked += (s, e) => VulcanVOWin32APILibrary.Functions.ShellOpen(oCtl.Text);
    }

    // Shows its text with each <A HREF="address">part</A> as a link that opens the address when clicked.
    public class SysLink : TextControl
    {
        public SysLink(params __Usual[] args) : base(new WF.LinkLabel(), args)
        {
            const string cLink = "<A HREF=\"([^\"]*)\">(.*?)</A>";
            WF.LinkLabel oLinkLabel = (WF.LinkLabel)oCtl;
            int nCut = 0;
            oLinkLabel.Text = Regex.Replace((string)args[4], cLink, "$2", RegexOptions.IgnoreCase);
            oLinkLabel.Links.Clear();
            foreach (Match oLink in Regex.Matches((string)args[4], cLink, RegexOptions.IgnoreCase))
            {
                oLinkLabel.Links.Add(oLink.Index - nCut, oLink.Groups[2].Length, oLink.Groups[1].Value);
                nCut += oLink.Length - oLink.Groups[2].Length;
            }
            oLinkLabel.LinkClicked += (s, e) => VulcanVOWin32APILibrary.Functions.ShellOpen((string)e.Link.LinkData);
        }
    }

    // TextBox(oOwner, cCaption, cText, kType): a message box; kType holds the MB_ values.
    public class TextBox : VObject
    {
        private readonly string cCaption, cText;
        private readonly uint kType;

        /// <summary>
        /// oOwner is ignored, so the box has no owner window, unlike VO's TextBox.
        /// </summary>
        public TextBox(__Usual oOwner, __Usual cCaption, __Usual cText, uint kType = 0)
        {
            this.cCaption = (string)cCaption;
            this.cText = (string)cText;
            this.kType = kType;
        }

        public __Usual Show() => VulcanVOWin32APILibrary.Functions.MessageBox(cText, cCaption, kType);
    }

    public class ErrorBox : TextBox
    {
        public ErrorBox(__Usual oOwner, __Usual cText) : base(oOwner, "Error", cText, 0x10)
        {
        }
    }
}
