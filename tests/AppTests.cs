/*
 * Runs the whole application through Functions.Start and drives it from WinForms timer ticks. Each
 * test hands Steps a list of checks or clicks on the open forms, which are found by type or by the
 * window object in their Tag. Afterwards the test asserts how far the steps got and what they
 * read. Tests run one at a time because they share the message loop and Application.OpenForms, and
 * Dispose clears the timer and the forms that a test leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using StandardMDISQL.Exe;
using Vulcan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests : IDisposable
{
    private readonly DateTime dStart = DateTime.Now;
    private readonly List<string> aShown = new List<string>();
    private Timer oSteps;
    private int nStep;

    // Runs each step in turn until it returns true, and closes the windows after 20 s. Each tick has a new timer:
    // Mono fires no timer while its Tick runs, as when a step opens a dialog.
    private void Steps(params Func<bool>[] aSteps)
    {
        Timer oTick = oSteps = new Timer { Interval = 100, Enabled = true };
        oTick.Tick += (s, e) =>
        {
            int i = nStep;
            oTick.Dispose();
            // Past the 20-s limit, each tick closes the last open form without advancing nStep
            // until Start returns, so the test's step count falls short.
            if (i < aSteps.Length && DateTime.Now > dStart.AddSeconds(20))
            {
                Application.OpenForms.Cast<Form>().LastOrDefault()?.Close();
                Steps(aSteps);
            }
            else if (i < aSteps.Length)
            {
                // nStep advances and the next timer exists before the step runs, so a step that
                // blocks in a dialog still lets later steps run. A failed step sets nStep back to
                // i and is retried; a successful one keeps any progress made meanwhile.
                nStep++;
                Steps(aSteps);
                nStep = aSteps[i]() ? nStep : i;
            }
        };
    }

    public void Dispose()
    {
        oSteps?.Dispose();
        Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Dispose());
        Application.DoEvents(); // else a run that an error ended leaves its quit to the next one
    }

    /// <summary>
    /// The Window stub stores itself in its form's Tag, so T picks a form by its window class.
    /// </summary>
    private static Form Open<T>() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Tag is T);

    private static bool CloseShell()
    {
        Open<StandardShellWindow>().Close();
        return true;
    }

    // Mono's message box is a form that keeps its text in msgbox_text.
    private bool ReadMessageBox()
    {
        Form oBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
        if (oBox != null)
        {
            aShown.Add(oBox.Text + ": " + oBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oBox));
            oBox.Close();
        }
        // No box yet gives false, so Steps retries on the next tick.
        return oBox != null;
    }

    private static void ThrowOnce(object sender, EventArgs e)
    {
        // Unhooking first makes only the first idle throw. The test expects Start to show the
        // message and its inner message in one error box and then return 0.
        Application.Idle -= ThrowOnce;
        throw new InvalidOperationException("Cannot start", new Exception("No display"));
    }

    /// <summary>
    /// Kept out of inlining so it has its own stack frame, which GetError names as FuncSym while
    /// the calling test becomes CallFuncSym.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Error ErrorFromHere() => Functions.GetError(this, "Open failed");

    [Fact]
    public void StartShowsTheShellMaximizedUntilItIsClosed()
    {
        // The first step waits until the shell's bounds cover the primary screen's working area,
        // as a maximized window does; nStep 2 shows that both steps ran.
        Steps(() => Open<StandardShellWindow>()?.Bounds.Contains(Screen.PrimaryScreen.WorkingArea) == true, CloseShell);
        Assert.Equal(0, Functions.Start());
        Assert.Equal(2, nStep);
    }

    [Fact]
    public void SplashShowsTopMostAndClosesAfter3Seconds()
    {
        Form oSplash = null;
        Steps(() => (oSplash = Open<SplashScreen>())?.TopMost == true, () => oSplash.IsDisposed, CloseShell);
        Functions.Start();
        Assert.Equal(3, nStep);
        Assert.InRange((DateTime.Now - dStart).TotalSeconds, 3, 10);
    }

    [Fact]
    public void HelpAboutShowsVersionAndLinksAndOKEndsIt()
    {
        string[] aTexts = null;
        Steps(() => Open<StandardShellWindow>() != null, () =>
        {
            // Help is the first bar item and About its first child, in the order
            // StandardShellWindow registers them.
            Open<StandardShellWindow>().Menu.MenuItems[0].MenuItems[0].PerformClick();
            return true;
        }, () =>
        {
            Form oAbout = Open<HelpAbout>();
            // The Control stub brings each new control to the front at index 0, so Reverse gives
            // creation order.
            aTexts = oAbout?.Controls.Cast<Control>().Reverse().Select(c => c.Text + (c.Font.Underline ? " underlined" : "")).ToArray();
            oAbout?.Controls.OfType<Button>().Single().PerformClick();
            return oAbout != null;
        }, () => Open<HelpAbout>() == null, CloseShell);
        Functions.Start();
        Assert.Equal(5, nStep);
        Assert.Contains("\r Version " + VulcanRTFuncs.Functions.Version().Split(' ').Last() + "\r", aTexts[0]);
        Assert.Equal(new[] { "Visit Kestrel on the web:", "Visit Visual Objects on the web:", "http://www.kestrelsoft.example underlined",
            "http://www.voproduct.example underlined" }, aTexts.Skip(3));
    }

    [Fact]
    public void StartShowsAnErrorWithItsInnerErrorsAndReturns()
    {
        Application.Idle += ThrowOnce;
        Steps(ReadMessageBox);
        Assert.Equal(0, Functions.Start());
        Assert.Equal(new[] { "Error: Cannot start\r\nNo display" }, aShown);
    }

    [Fact]
    public void ShowErrorShowsSQLErrorInfoAndErrorAndNothingForNil()
    {
        Steps(ReadMessageBox, ReadMessageBox, ReadMessageBox);
        Functions.ShowError(__Usual.op_Implicit(new Vulcan.VO.SQLErrorInfo { ErrorMessage = "Table not found", SQLState = "42S02" }));
        Functions.ShowError(__Usual.op_Implicit(ErrorFromHere()));
        Functions.ShowError(default(__Usual));
        // Only two texts are expected: ShowError of NIL shows no box, so the third step records
        // nothing.
        Assert.Equal(new[] { "42S02: Table not found", "Open failed: Subsys: ODBC\r\nMethodSelf: AppTests\r\nFuncSym: APPTESTS:ERRORFROMHERE\r\n" +
            "CallFuncSym: APPTESTS:SHOWERRORSHOWSSQLERRORINFOANDERRORANDNOTHINGFORNIL\r\n" }, aShown);
    }

    [Fact]
    public void GetErrorNamesItsCallerAndTheCallersCaller()
    {
        Error oError = ErrorFromHere();
        Assert.Equal(new object[] { "ODBC", "APPTESTS:ERRORFROMHERE", "APPTESTS:GETERRORNAMESITSCALLERANDTHECALLERSCALLER", "Open failed", this },
            new object[] { oError.SubSystem, oError.FuncSym, oError.CallFuncSym, oError.Description, oError.MethodSelf });
    }
}
