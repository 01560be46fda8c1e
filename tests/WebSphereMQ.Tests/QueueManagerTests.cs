/*
 * Checks behaviour at the queue manager level: the exported command list, finding the local queue
 * managers by exact name or wildcard, and a change showing on the next Get. It also covers ping
 * output and its pass-through object, connection definitions written to and read from XML files in
 * the temp directory, and trace name lookups in IBMWMQ.dll.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace WebSphereMQ.Tests
{
    public class QueueManagerTests
    {
        [Fact]
        public void ModuleListsAllCmdlets()
        {
            var r = Shell.Run("Get-Command -Module WebSphereMQ | ForEach-Object Name").NoErrors();
            // The output is the full count of exported commands, so adding or removing a cmdlet
            // changes this number.
            Assert.Equal(51, r.Output.Length);
            Assert.Contains("Start-WMQService", r.Lines);
            Assert.Contains("Get-WMQChannel", r.Lines);
            Assert.Contains("Get-WMQQueue", r.Lines);
        }

        [Fact]
        public void FindsLocalQueueManagersByPattern()
        {
            // Platform is cast to int so that it prints as a number. QM1 and QM2 come out in name
            // order.
            var all = Shell.Run("Get-WMQQueueManager | ForEach-Object { $_.Name + ' ' + [int]$_.Platform + ' ' + $_.CommandLevel }").NoErrors();
            Assert.Equal(new[] { "QM1 3 700", "QM2 3 700" }, all.Lines);
            Assert.Equal(new[] { "QM2" }, Shell.Run("Get-WMQQueueManager -Name QM2 | ForEach-Object Name").NoErrors().Lines);
            Assert.Equal(new[] { "QM1", "QM2" }, Shell.Run("Get-WMQQueueManager -Name 'QM*' | ForEach-Object Name").NoErrors().Lines);
        }

        [Fact]
        public void QueueManagerThatIsNotThereGivesNothing()
        {
            // An unknown queue manager yields empty output and no error, both for the queue
            // manager itself and for queues asked for on it.
            Assert.Empty(Shell.Run("Get-WMQQueueManager -Name QMX").NoErrors().Output);
            Assert.Empty(Shell.Run("Get-WMQQueue -QmgrName QMX").NoErrors().Output);
        }

        [Fact]
        public void ChangeShowsOnNextGet()
        {
            // All three properties change in one Set, and a fresh Get reads them back.
            var r = Shell.Run(@"Get-WMQQueueManager -Name QM2 | Set-WMQQueueManager -Description 'changed here' -MaximumHandles 512 -ClusterSenderMonitoring High -Force
                (Get-WMQQueueManager -Name QM2) | ForEach-Object { $_.QueueManagerDescription; $_.MaximumHandles; $_.ClusterSenderMonitoring }").NoErrors();
            Assert.Equal(new[] { "changed here", "512", "High" }, r.Lines);
        }

        [Fact]
        public void PingPrintsCompletionAndPassesThrough()
        {
            // Output[0] is the completion text and Output[1] is the passed-through object, so the
            // order of writing matters.
            var r = Shell.Run("Get-WMQQueueManager -Name QM1 | Ping-WMQQueueManager -PassThru").NoErrors();
            Assert.Equal("Ping WebSphere MQ Queue Manager command complete", r.Output[0]);
            Assert.Equal("QM1", ((MQQueueManager)r.Output[1]).Name);
        }

        [Fact]
        public void ConnectionDefinitionRoundTripsThroughXml()
        {
            // A GUID in the file name keeps repeated or parallel runs from sharing a file. The
            // path is spliced into the script inside single quotes.
            string file = Path.Combine(Path.GetTempPath(), "wmq-conndef-" + System.Guid.NewGuid() + ".xml");
            var r = Shell.Run(@"$d = New-WMQQmgrConnDef -Name QM1 -Hostname mqhost -Port 1415 -Channel APP.SVRCONN
                Export-WMQQmgrConnDef -Connections $d -Path '" + file + @"'
                $i = Import-WMQQmgrConnDef -Path '" + file + @"'
                $i.Equals($d); $i.Port").NoErrors();
            Assert.Equal(new[] { "True", "1415" }, r.Lines);
        }

        [Fact]
        public void ImportOfFileWithoutConnectionEntriesGivesNothing()
        {
            string file = Path.Combine(Path.GetTempPath(), "wmq-empty-" + System.Guid.NewGuid() + ".xml");
            // Both handles lack connection entries, one having only attributes and one being bare.
            // Importing them gives no output rather than an error.
            File.WriteAllText(file, "<QueueManagerHandles><QueueManagerHandle name='QM1' connnectionType='1' /><QueueManagerHandle name='QM2' /></QueueManagerHandles>");
            Assert.Empty(Shell.Run("Import-WMQQmgrConnDef -Path '" + file + "'").NoErrors().Output);
        }

        [Fact]
        public void TraceNamesComeFromTheLibrary()
        {
            string dll = Path.Combine(System.AppContext.BaseDirectory, "IBMWMQ.dll");
            // One known pair maps to a name. An unknown pair falls back to "Unknown (7,3)", and an
            // unknown component id gives "UN".
            var r = Shell.Run("Add-Type -Path '" + dll + "'; [IBM.WMQ.FUNCID]::GetFunctionName(44, 9); [IBM.WMQ.FUNCID]::GetFunctionName(7, 3); [IBM.WMQ.FUNCID]::GetComponentId(9999)").NoErrors();
            Assert.Equal(new[] { "MQQueue::Put(message)", "Unknown (7,3)", "UN" }, r.Lines);
        }
    }
}
