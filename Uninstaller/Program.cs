/*
 * Starts msiexec to uninstall the product with a fixed product code, and prints the message of any
 * exception raised while launching it.
 */
using System;
using System.Diagnostics;

namespace Uninstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                Process myProcess = new Process();
                myProcess.StartInfo.Arguments = "/x {FC5C6DCC-DC40-442C-8F74-5F4B3AE037C3}";
                myProcess.StartInfo.FileName = "msiexec.exe";
                // The program does not wait for msiexec to finish, so the uninstall's exit code
                // and result are never checked.
                myProcess.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
