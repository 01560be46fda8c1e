/*
 * Exercises the listener cmdlets on QM2: create, list, change and remove; refusal of another
 * transport's property; start, status and stop; and stopping one that never ran. The last test, on
 * QM1, shows that a client connection through a server-connection channel succeeds only while a
 * TCP listener on the requested port is running.
 */
using Xunit;

namespace WebSphereMQ.Tests
{
    public class ListenerTests
    {
        [Fact]
        public void ListenersAreCreatedListedChangedAndRemoved()
        {
            // A TCP listener lists as MQTCPListener. The -WhatIf Set to 1509 leaves LT.TWO at
            // 1502.
            var r = Shell.Run(@"
                New-WMQListener -Name LT.ONE -TransportType TCP -Port 1500 -Description first -QmgrName QM2
                New-WMQListener -Name LT.TWO -TransportType TCP -Port 1501 -QmgrName QM2
                Get-WMQListener -Name 'LT.*' -QmgrName QM2 | ForEach-Object { $_.GetType().Name + ' ' + $_.Name + ' ' + $_.Port + ' ' + ($_.AlterationDateTime.Date -eq [DateTime]::Today) }
                Get-WMQListener -Name LT.TWO -QmgrName QM2 | Set-WMQListener -Port 1502 -Force
                Get-WMQListener -Name LT.TWO -QmgrName QM2 | Set-WMQListener -Port 1509 -Force -WhatIf
                (Get-WMQListener -Name LT.TWO -QmgrName QM2).Port
                Get-WMQListener -Name LT.ONE -QmgrName QM2 | Remove-WMQListener -Force
                (Get-WMQListener -Name 'LT.*' -QmgrName QM2).Name").NoErrors();
            Assert.Equal(new[] { "MQTCPListener LT.ONE 1500 True", "MQTCPListener LT.TWO 1501 True", "1502", "LT.TWO" }, r.Lines);
        }

        [Fact]
        public void SetRefusesPropertyOfAnotherTransportAndRemovingTwiceIsAnError()
        {
            // TPName is refused on a TCP listener. The second Remove through the stale $l fails
            // after the first has removed the listener, and that error carries 2085.
            var r = Shell.Run(@"New-WMQListener -Name LS.TCP -TransportType TCP -Port 1503 -QmgrName QM2
                $l = Get-WMQListener -Name LS.TCP -QmgrName QM2
                $l | Set-WMQListener -TPName TP -Force
                $l | Remove-WMQListener -Force
                $l | Remove-WMQListener -Force");
            Assert.Equal(2, r.Errors.Length);
            Assert.Contains("not a valid property", r.Errors[0]);
            Assert.Contains("2085", r.Errors[1]);
        }

        [Fact]
        public void StartedListenerShowsStatusUntilStopped()
        {
            // The expected status reports the shell's own $PID as ProcessId and a start time of
            // today. After Stop, the status call through $l prints nothing.
            var r = Shell.Run(@"New-WMQListener -Name LR.TCP -TransportType TCP -Port 1504 -QmgrName QM2
                $l = Get-WMQListener -Name LR.TCP -QmgrName QM2
                $l | Start-WMQListener
                Get-WMQListenerStatus -Name LR.TCP -QmgrName QM2 | ForEach-Object { $_.GetType().Name + ' ' + $_.Status + ' ' + $_.Port + ' ' + ($_.ProcessId -eq $PID) + ' ' + ($_.StartDateTime.Date -eq [DateTime]::Today) }
                $l | Stop-WMQListener
                $l | Get-WMQListenerStatus").NoErrors();
            Assert.Equal(new[] { "MQTCPListenerStatus Running 1504 True True" }, r.Lines);
        }

        [Fact]
        public void StoppingAListenerThatIsNotRunningIsAnError()
        {
            // Stopping a listener that was never started gives exactly one error.
            var r = Shell.Run(@"New-WMQListener -Name LR.IDLE -TransportType TCP -Port 1505 -QmgrName QM2
                Get-WMQListener -Name LR.IDLE -QmgrName QM2 | Stop-WMQListener");
            Assert.Single(r.Errors);
        }

        [Fact]
        public void ClientReachesQueueManagerThroughRunningListenerAndServerConnectionChannel()
        {
            // Remote keeps only results whose IsClient is set, so a local connection to QM1 does
            // not count as success. Before Start, Remote yields $null, which prints True and adds
            // the single error. After Start on 1414 it returns a remote queue manager, and
            // CLIENT.Q is listed through it. In the last line the comma binds tighter than the
            // pipeline, so both copies of $d are piped together.
            var r = Shell.Run(@"
                New-WMQChannel -Name CLIENT.SVRCONN -ChannelType ServerConnection -QmgrName QM1
                New-WMQListener -Name CLIENT.LSR -TransportType TCP -Port 1414 -QmgrName QM1
                New-WMQQueue -Name CLIENT.Q -QueueType Local -QmgrName QM1
                function Remote($port, $channel) { New-WMQQmgrConnDef -Name QM1 -Hostname localhost -Port $port -Channel $channel | Get-WMQQueueManager | Where-Object IsClient }
                (Remote 1414 CLIENT.SVRCONN) -eq $null
                Get-WMQListener -Name CLIENT.LSR -QmgrName QM1 | Start-WMQListener
                $remote = Remote 1414 CLIENT.SVRCONN
                $remote.GetType().Name
                Get-WMQQueue -Name CLIENT.* -Qmgr $remote | ForEach-Object Name
                $d = New-WMQQmgrConnDef -Name QM1 -Hostname localhost -Port 1414 -Channel CLIENT.SVRCONN
                ($d, $d | Get-WMQQueueManager | Where-Object { -not $_.IsClient }).Count");
            // The four lines are the $null check, the remote type name, the queue name and the
            // count of non-client results.
            Assert.Equal(new[] { "True", "MQQueueManagerRemote", "CLIENT.Q", "1" }, r.Lines);
            // The client connect without a running listener says why it failed.
            Assert.Single(r.Errors);
            Assert.Contains("2059", r.Errors[0]);
        }
    }
}
