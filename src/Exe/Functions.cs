/*
 * Holds the icon, string and menu ids plus three shared helpers. ShowError shows an error object
 * in a Win32 message box. For an SQL error it shows the message and state; for any other error it
 * shows a four-line report of its fields. GetError builds ODBC-tagged error objects with exactly
 * the fields that report reads. Start is the entry routine: it runs runtime setup, drives the XApp
 * message loop, reports any escaping exception chain, then tears down and forces finalization.
 */
using System;
using System.Collections.Generic;
using Vulcan;
using Vulcan.Internal;
using Vulcan.VO;

namespace StandardMDISQL.Exe
{
    public static class Functions
    {
        /// <summary>
        /// Numeric ids for the standard icon, string-table entries and the commands of both shell
        /// menus, grouped by menu.
        /// </summary>
        public const int IDI_STANDARDICON = 101;
        public const int IDS_ERROR = 65520;
        public const int IDS_EXCHANGE_NOT_INSTALLED = 65521;
        public const int IDS_SAVE = 65522;
        public const int IDM_EmptyShellMenu_File_ID = 26881;
        public const int IDM_EmptyShellMenu_File_Open_ID = 26882;
        public const int IDM_EmptyShellMenu_File_Open_SQL_ID = 26883;
        public const int IDM_EmptyShellMenu_File_Execute_a_SQL_Statement_ID = 26884;
        public const int IDM_EmptyShellMenu_File_Print_Setup_ID = 26886;
        public const int IDM_EmptyShellMenu_File_Exit_ID = 26888;
        public const int IDM_EmptyShellMenu_Help_ID = 26889;
        public const int IDM_EmptyShellMenu_Help_Index_ID = 26890;
        public const int IDM_EmptyShellMenu_Help_Using_Help_ID = 26891;
        public const int IDM_EmptyShellMenu_Help_About_ID = 26893;
        public const int IDM_StandardShellMenu_File_ID = 26845;
        public const int IDM_StandardShellMenu_File_Open_ID = 26846;
        public const int IDM_StandardShellMenu_File_Close_ID = 26847;
        public const int IDM_StandardShellMenu_File_Open_SQL_ID = 26848;
        public const int IDM_StandardShellMenu_File_Execute_a_SQL_Statement_ID = 26849;
        public const int IDM_StandardShellMenu_File_Print_Setup_ID = 26852;
        public const int IDM_StandardShellMenu_File_Exit_ID = 26854;
        public const int IDM_StandardShellMenu_Edit_ID = 26855;
        public const int IDM_StandardShellMenu_Edit_Cut_ID = 26856;
        public const int IDM_StandardShellMenu_Edit_Copy_ID = 26857;
        public const int IDM_StandardShellMenu_Edit_Paste_ID = 26858;
        public const int IDM_StandardShellMenu_Edit_Insert_Record_ID = 26860;
        public const int IDM_StandardShellMenu_Edit_Delete_Record_ID = 26861;
        public const int IDM_StandardShellMenu_Edit_Go_To_Top_ID = 26863;
        public const int IDM_StandardShellMenu_Edit_Previous_ID = 26864;
        public const int IDM_StandardShellMenu_Edit_Next_ID = 26865;
        public const int IDM_StandardShellMenu_Edit_Go_To_Bottom_ID = 26866;
        public const int IDM_StandardShellMenu_View_ID = 26867;
        public const int IDM_StandardShellMenu_View_Form_ID = 26868;
        public const int IDM_StandardShellMenu_View_Table_ID = 26869;
        public const int IDM_StandardShellMenu_Window_ID = 26870;
        public const int IDM_StandardShellMenu_Window_Cascade_ID = 26871;
        public const int IDM_StandardShellMenu_Window_Tile_ID = 26872;
        public const int IDM_StandardShellMenu_Window_Close_All_ID = 26873;
        public const int IDM_StandardShellMenu_Help_ID = 26874;
        public const int IDM_StandardShellMenu_Help_Index_ID = 26875;
        public const int IDM_StandardShellMenu_Help_Context_Help_ID = 26876;
        public const int IDM_StandardShellMenu_Help_Using_Help_ID = 26877;
        public const int IDM_StandardShellMenu_Help_About_ID = 26879;
        public const int IDM_StandardShellMenu_File_Export_to_DBF_ID = 26850;
        public const bool __APPWIZ__MODSPLASHSCREEN = true;

        /// <summary>
        /// Show a Error using a MessageBox
        /// </summary>
        /// <param name="oSQLErrorInfo"></param>
        public static unsafe void ShowError(__Usual oSQLErrorInfo)
        {
            // Win32 information-icon flag; no other style bit is passed, so the box shows only an
            // OK button.
            const uint MB_ICONINFORMATION = 0x00000040;
            // Collects every unmanaged string made by String2Psz below, so the finally block frees
            // them all even if MessageBox throws.
            List<IntPtr> pszList = new List<IntPtr>();
            try
            {
                string cMessage = "";
                // A NIL argument shows nothing, because both branches sit inside this check.
                if (__Usual.__InexactNotEquals(oSQLErrorInfo, default(__Usual)))
                {
                    object oErrorInfo = __Usual.ToObject(oSQLErrorInfo);
                    // SQL error info objects get the error message as text and the SQL state as
                    // caption; these strings are cast straight to __Psz and are not added to
                    // pszList.
                    if (VulcanRTFuncs.Functions.IsInstanceOf(oErrorInfo, "SQLERRORINFO"))
                    {
                        VulcanVOWin32APILibrary.Functions.MessageBox(0,
                            (__Psz)VulcanRTFuncs.Functions.IVarGet(oErrorInfo, "ErrorMessage"),
                            (__Psz)VulcanRTFuncs.Functions.IVarGet(oErrorInfo, "SQLState"),
                            MB_ICONINFORMATION);
                    }
                    else
                    {
                        // Any other error object is read by field name into four CRLF-separated
                        // lines, with the description as caption; AsString lets non-string fields
                        // still print.
                        cMessage = "Subsys: " + VulcanRTFuncs.Functions.AsString(VulcanRTFuncs.Functions.IVarGet(oErrorInfo, "Subsystem")) + "\r\n";
                        cMessage += "MethodSelf: " + VulcanRTFuncs.Functions.AsString(VulcanRTFuncs.Functions.IVarGet(oErrorInfo, "MethodSelf")) + "\r\n";
                        cMessage += "FuncSym: " + VulcanRTFuncs.Functions.AsString(VulcanRTFuncs.Functions.IVarGet(oErrorInfo, "FuncSym")) + "\r\n";
                        cMessage += "CallFuncSym: " + VulcanRTFuncs.Functions.AsString(VulcanRTFuncs.Functions.IVarGet(oErrorInfo, "CallFuncSym")) + "\r\n";
                        string cTitle = (string)VulcanRTFuncs.Functions.IVarGet(oErrorInfo, "Description");
                        VulcanVOWin32APILibrary.Functions.MessageBox(0,
                            new __Psz(CompilerServices.String2Psz(cMessage, pszList)),
                            new __Psz(CompilerServices.String2Psz(cTitle, pszList)),
                            MB_ICONINFORMATION);
                    }
                }
            }
            finally
            {
                CompilerServices.String2PszRelease(pszList);
            }
        }

        /// <summary>
        /// Return a Error Object
        /// </summary>
        /// <param name="oSELF"></param>
        /// <param name="cDescription"></param>
        /// <returns></returns>
        public static Error GetError(object oSELF, string cDescription)
        {
            // Builds an error object tagged with subsystem ODBC, the given description and the
            // object it concerns; it is returned, not raised, so the caller decides what to do
            // with it.
            Error oError = VulcanRTFuncs.Functions.ErrorNew();
            oError.SubSystem = "ODBC";
            // ProcName(1) and ProcName(2) name the activations one and two levels up the call
            // stack, so FuncSym records the routine that called GetError and CallFuncSym records
            // that routine's caller.
            oError.FuncSym = VulcanRTFuncs.Functions.AsSymbol(VulcanRTFuncs.Functions.ProcName(1));
            oError.CallFuncSym = VulcanRTFuncs.Functions.AsSymbol(VulcanRTFuncs.Functions.ProcName(2));
            oError.Description = cDescription;
            oError.MethodSelf = oSELF;
            return oError;
        }

        /// <summary>
        /// Windows GUI and COM components need a single-threaded apartment, so the thread running
        /// the message loop is marked STA.
        /// </summary>
        [STAThread]
        public static int Start()
        {
            XApp oXApp;

            // AppExit runs after the try, so it is reached both on a normal end and after a caught
            // exception; a failure in AppInit itself is not caught here.
            Module1.AppInit();
            try
            {
                oXApp = new XApp();
                // Blocks until the application's message loop ends.
                oXApp.Start();
            }
            catch (Exception e)
            {
                // Joins the messages of the whole exception chain, outermost first: an outer "A"
                // wrapping "B" gives "A", a line break, then "B".
                string cMessage = e.Message;
                while (e.InnerException != null)
                {
                    e = e.InnerException;
                    cMessage += "\r\n" + e.Message;
                }
                ((TextBox)new ErrorBox(default(__Usual), (__Usual)cMessage)).Show();
            }
            oXApp = null;

            Module1.AppExit();

            // Forces a collection and waits for finalizers so pending cleanup runs before
            // returning; the result is 0 even after an error.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return 0;
        }
    }
}
