// Stand-in for Windows PowerShell's System.Management.Automation (the PowerShellStandard.Library
// package is a reference assembly only, whose PowerShell.Create gives null). It has what
// Form1.pomocMenuItem_Click runs: PowerShell.Create().AddCommand("Unblock-File").AddParameter(...)
// .Invoke(). Unblock-File drops the mark Windows puts on downloaded files (the Zone.Identifier
// stream); files here carry no such mark, so it has nothing to unblock. Other commands are not
// known to it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Management.Automation
{
    public class PSObject
    {
    }

    public class CommandNotFoundException : Exception
    {
        public CommandNotFoundException(string message) : base(message)
        {
        }
    }

    public sealed class PowerShell : IDisposable
    {
        readonly List<string> polecenia = new List<string>();

        PowerShell()
        {
        }

        public static PowerShell Create()
        {
            return new PowerShell();
        }

        public PowerShell AddCommand(string cmdlet)
        {
            polecenia.Add(cmdlet);
            return this;
        }

        /// <summary>
        /// A parameter of the last command; Unblock-File needs none of its own here.
        /// </summary>
        public PowerShell AddParameter(string parameterName, object value)
        {
            return this;
        }

        /// <summary>
        /// Runs the commands in turn; none of them writes output.
        /// </summary>
        public Collection<PSObject> Invoke()
        {
            foreach (string p in polecenia)
                if (!p.Equals("Unblock-File", StringComparison.OrdinalIgnoreCase))
                    throw new CommandNotFoundException("The term '" + p + "' is not recognized as the name of a cmdlet.");
            return new Collection<PSObject>();
        }

        public void Dispose()
        {
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    /// <summary>
    /// The runspace a PowerShell pipeline runs in; Form1's files name the namespace only.
    /// </summary>
    public abstract class Runspace
    {
    }
}
