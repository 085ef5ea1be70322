using System;
using System.Collections.Generic;

namespace eqinv
{
    /// <summary>
    /// Does the caller's part: fills accounts from the arguments ("Account=Character1,Character2"),
    /// shows the dialog and prints the accounts it hands back in the same form.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var form = new Accounts();
            foreach (string arg in args)
            {
                string[] parts = arg.Split('=');
                form.accounts[parts[0]] = new List<string>(parts[1].Split(','));
            }
            form.ShowDialog();
            foreach (var acc in form.accounts)
            {
                Console.WriteLine(acc.Key + "=" + string.Join(",", acc.Value));
            }
        }
    }
}
