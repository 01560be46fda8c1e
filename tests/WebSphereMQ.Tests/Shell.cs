/*
 * Runs PowerShell script text against the built module for tests. Run imports WebSphereMQ.dll from
 * the test output folder, runs the script, and wraps its output and error-stream messages in a
 * Result, whose NoErrors asserts there were no errors and returns itself for chaining.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebSphereMQ.Tests
{
    /// <summary>Runs a script in a new runspace that has imported the built module.</summary>
    public static class Shell
    {
        /// <summary>
        /// Sets WMQ_QMGRS for the whole process before the first Run.
        /// </summary>
        static Shell() { Environment.SetEnvironmentVariable("WMQ_QMGRS", "QM1 QM2"); }

        public static Result Run(string script)
        {
            using (PowerShell ps = PowerShell.Create())
            {
                ps.AddScript("Import-Module '" + Path.Combine(AppContext.BaseDirectory, "WebSphereMQ.dll") + "'").Invoke();
                // Clears the import command so the next Invoke runs only the script.
                ps.Commands.Clear();
                Collection<PSObject> output = ps.AddScript(script).Invoke();
                // Unwraps each PSObject to its base object and keeps nulls as null.
                return new Result(output.Select(o => o == null ? null : o.BaseObject).ToArray(),
                    ps.Streams.Error.Select(e => e.ToString()).ToArray());
            }
        }
    }

    public class Result
    {
        public readonly object[] Output;
        public readonly string[] Errors;

        public Result(object[] output, string[] errors) { Output = output; Errors = errors; }

        /// <summary>
        /// Convert.ToString turns a null output into an empty string.
        /// </summary>
        public string[] Lines { get { return Output.Select(o => Convert.ToString(o)).ToArray(); } }

        public Result NoErrors()
        {
            Assert.True(Errors.Length == 0, string.Join(Environment.NewLine, Errors));
            return this;
        }
    }
}
