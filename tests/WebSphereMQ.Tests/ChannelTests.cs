/*
 * Runs channel cmdlet scripts through Shell.Run against queue manager QM1 and compares the printed
 * lines and collected error records with fixed expectations. The tests cover creating, listing,
 * changing and removing channels of three types, refusing a property of another type and a
 * duplicate name, and starting and stopping a channel with its status. Each test names its
 * channels with its own prefix (CT., CS., CR.), so wildcard lookups such as 'CT.*' see only the
 * channels that test created.
 */
using Xunit;

namespace WebSphereMQ.Tests
{
    public class ChannelTests
    {
        [Fact]
        public void ChannelsAreCreatedListedChangedAndRemoved()
        {
            // The listing comes out in name order, not creation order: CT.RCVR, then CT.SDR, then
            // CT.SVRCONN. The final 'CT.R*' Get runs after the receiver is removed, so it prints
            // nothing.
            var r = Shell.Run(@"
                New-WMQChannel -Name CT.SDR -ChannelType Sender -ConnectionName 'host(1414)' -TransmissionQueueName XQ -MessageCompression ZLIBfast -QmgrName QM1
                New-WMQChannel -Name CT.RCVR -ChannelType Receiver -QmgrName QM1
                New-WMQChannel -Name CT.SVRCONN -ChannelType ServerConnection -MCAUserIdentifier app1 -QmgrName QM1
                Get-WMQChannel -Name 'CT.*' -QmgrName QM1 | ForEach-Object { $_.GetType().Name + ' ' + $_.Name + ' ' + ($_.AlterationDateTime.Date -eq [DateTime]::Today) }
                (Get-WMQChannel -Name CT.SDR -QmgrName QM1) | ForEach-Object { $_.ConnectionName + '/' + $_.TransmissionQueueName + '/' + ($_.SupportedDataCompression -join '|') }
                Get-WMQChannel -Name CT.SDR -QmgrName QM1 | Set-WMQChannel -Description 'to elsewhere' -Force
                (Get-WMQChannel -Name CT.SDR -QmgrName QM1).Description
                (Get-WMQChannel -Name CT.SVRCONN -QmgrName QM1).MCAUserId
                Get-WMQChannel -Name CT.SVRCONN -QmgrName QM1 | Set-WMQChannel -MCAUserIdentifier app2 -Force
                (Get-WMQChannel -Name CT.SVRCONN -QmgrName QM1).MCAUserId
                Get-WMQChannel -Name CT.RCVR -QmgrName QM1 | Remove-WMQChannel -Force
                Get-WMQChannel -Name 'CT.R*' -QmgrName QM1").NoErrors();
            // That gives seven lines: three listings, the sender's connection, transmission and
            // compression line, the new description, and the server-connection user before and
            // after the Set.
            Assert.Equal(new[] {
                "MQReceiverChannel CT.RCVR True", "MQSenderChannel CT.SDR True", "MQServerConnectionChannel CT.SVRCONN True",
                "host(1414)/XQ/ZLIBfast", "to elsewhere", "app1", "app2" }, r.Lines);
        }

        [Fact]
        public void SetRefusesPropertyOfAnotherChannelTypeAndDuplicateIsRefused()
        {
            // The Set gives a transmission queue to a receiver, and the second New repeats an
            // existing name. Neither stops the script, so both errors are collected in the order
            // they occur.
            var r = Shell.Run(@"New-WMQChannel -Name CS.RCVR -ChannelType Receiver -QmgrName QM1
                Get-WMQChannel -Name CS.RCVR -QmgrName QM1 | Set-WMQChannel -TransmissionQueueName XQ -Force
                New-WMQChannel -Name CS.RCVR -ChannelType Receiver -QmgrName QM1");
            Assert.Equal(2, r.Errors.Length);
            Assert.Contains("not a valid property", r.Errors[0]);
            Assert.Contains("4001", r.Errors[1]);
        }

        [Fact]
        public void StartedChannelRunsUntilStopped()
        {
            // While the channel has not run, the status calls print nothing and raise no error,
            // both before Start and after Start with -WhatIf. The Start without -WhatIf is the one
            // that brings a Running status with a start time of today. After Stop, the status read
            // through the piped channel object reports Stopped.
            var r = Shell.Run(@"New-WMQChannel -Name CR.SDR -ChannelType Sender -ConnectionName 'host(1414)' -TransmissionQueueName XQ -QmgrName QM1
                $c = Get-WMQChannel -Name CR.SDR -QmgrName QM1
                Get-WMQChannelStatus -Name CR.SDR -QmgrName QM1
                $c | Start-WMQChannel -Force -WhatIf
                Get-WMQChannelStatus -Name CR.SDR -QmgrName QM1
                $c | Start-WMQChannel
                Get-WMQChannelStatus -Name CR.SDR -QmgrName QM1 | ForEach-Object { $_.ChannelStatus.ToString() + ' ' + ($_.ChannelStartDateTime.Date -eq [DateTime]::Today) }
                $c | Stop-WMQChannel -Force
                $c | Get-WMQChannelStatus | ForEach-Object { $_.ChannelStatus.ToString() }").NoErrors();
            Assert.Equal(new[] { "Running True", "Stopped" }, r.Lines);
        }

        [Fact]
        public void StoppingAChannelThatIsNotRunningIsAnError()
        {
            // -IgnoreErrors 0 means the status lookup is not quiet here, unlike the previous test.
            // That is why this single status call contributes two of the three errors.
            var r = Shell.Run(@"New-WMQChannel -Name CR.IDLE -ChannelType Sender -ConnectionName 'host(1414)' -TransmissionQueueName XQ -QmgrName QM1
                Get-WMQChannel -Name CR.IDLE -QmgrName QM1 | Stop-WMQChannel -Force
                Get-WMQChannelStatus -Name CR.IDLE -QmgrName QM1 -IgnoreErrors 0");
            Assert.Empty(r.Output);
            // Stopping fails, then neither a current nor a saved status is found.
            Assert.Equal(3, r.Errors.Length);
            Assert.Contains("4064", r.Errors[0]);
            Assert.Contains("3065", r.Errors[1]);
            Assert.Contains("3065", r.Errors[2]);
        }
    }
}
