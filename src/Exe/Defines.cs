namespace StandardMDISQL.Exe
{
    /// <summary>
    /// Control ids of the HelpAbout dialog.
    /// </summary>
    public static class HelpAboutIds
    {
        /// <summary>
        /// Ids only need to be unique within one dialog, so the same numbers recur across these
        /// classes.
        /// </summary>
        internal const int HELPABOUT_PUSHBUTTON1 = 101;
        internal const int HELPABOUT_FIXEDBITMAP1 = 102;
        internal const int HELPABOUT_ABOUTTEXT = 100;
    }

    /// <summary>
    /// Control ids of the SplashScreen dialog.
    /// </summary>
    public static class SplashScreenIds
    {
        internal const int SPLASHSCREEN_SPLASHBMP = 100;
        internal const int SPLASHSCREEN_SPLASHTEXT = 101;
    }

    /// <summary>
    /// Control ids of the SQLStmtTest and StandardSQLDialog windows.
    /// </summary>
    public static class SqlDialogIds
    {
        internal const int SQLSTMTTEST_STATEMENTTEXT = 100;
        internal const int SQLSTMTTEST_EXECUTEBUTTON = 101;
        internal const int SQLSTMTTEST_CREATEFROMDB = 102;
        internal const int SQLSTMTTEST_CHECKPOINT = 103;
        internal const int SQLSTMTTEST_ROLLBACK = 104;
        internal const int SQLSTMTTEST_AUTOCOMMIT = 105;
        internal const int SQLSTMTTEST_CANCELBUTTON = 106;
        /// <summary>
        /// The StandardSQLDialog ids reuse 100 to 103 from SQLStmtTest; each window must take its
        /// ids from its own group.
        /// </summary>
        internal const int STANDARDSQLDIALOG_TABLELISTBOX = 101;
        internal const int STANDARDSQLDIALOG_CANCEL = 103;
        internal const int STANDARDSQLDIALOG_FIXEDTEXT2 = 100;
        internal const int STANDARDSQLDIALOG_OPENTABLE = 102;
    }

    /// <summary>
    /// Control ids of the MailDlg dialog.
    /// </summary>
    public static class MailDialogIds
    {
        /// <summary>
        /// The MailDlg button uses 104, not the 101 of the HelpAbout dialog, despite sharing its
        /// name.
        /// </summary>
        internal const int HELPABOUT_PUSHBUTTON1 = 104;
        internal const int MAILDLG_RICHEDIT1 = 100;
        internal const int MAILDLG_PBSEND = 102;
        internal const int MAILDLG_PBCANCEL = 101;
    }
}
