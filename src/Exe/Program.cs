/*
 * Runs Functions.Start on an STA thread; its result becomes the exit code.
 */
namespace StandardMDISQL.Exe
{
    public static class Program
    {
        [System.STAThread]
        public static int Main()
        {
            return Functions.Start();
        }
    }
}
