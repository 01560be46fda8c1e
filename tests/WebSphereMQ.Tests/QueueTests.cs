/*
 * Tests queue definitions and messaging on QM1: the four queue types, duplicates with -Replace and
 * -Like, a refused property, and double removal. The messaging tests cover put, browse and get
 * order, identity data, empty and put-inhibited queues, and clearing a queue that Remove refuses.
 * The last test reads queue status while a second connection holds a handle. Each test's queue
 * names share a prefix, so wildcard Gets and counts see only that test's queues.
 */
using System.Linq;
using Xunit;

namespace WebSphereMQ.Tests
{
    public class QueueTests
    {
        [Fact]
        public void QueuesAreCreatedListedChangedAndRemoved()
        {
            // The listing is in name order, so QT.ALIAS comes before QT.LOCAL. Removing QT.MODEL
            // leaves three of the four, so Count prints 3. The -WhatIf Set leaves QT.MODEL's
            // Description at 'changed'.
            var r = Shell.Run(@"
                New-WMQQueue -Name QT.LOCAL -QueueType Local -Description 'local one' -MaximumDepth 10 -QmgrName QM1
                New-WMQQueue -Name QT.ALIAS -QueueType Alias -BaseQueueName QT.LOCAL -QmgrName QM1
                New-WMQQueue -Name QT.REMOTE -QueueType Remote -RemoteQueueName RQ -RemoteQueueManagerName QMR -TransmissionQueueName XQ -QmgrName QM1
                New-WMQQueue -Name QT.MODEL -QueueType Model -QmgrName QM1
                Get-WMQQueue -Name 'QT.*' -QmgrName QM1 | ForEach-Object { $_.GetType().Name + ' ' + $_.Name + ' ' + ($_.AlterationDateTime.Date -eq [DateTime]::Today) }
                (Get-WMQQueue -Name QT.LOCAL -QmgrName QM1) | ForEach-Object { $_.Description + '/' + $_.MaximumDepth }
                (Get-WMQQueue -Name QT.REMOTE -QmgrName QM1).RemoteQueueName
                Get-WMQQueue -Name QT.MODEL -QmgrName QM1 | Set-WMQQueue -Description changed -Force
                Get-WMQQueue -Name QT.MODEL -QmgrName QM1 | Set-WMQQueue -Description other -Force -WhatIf
                (Get-WMQQueue -Name QT.MODEL -QmgrName QM1).Description
                Get-WMQQueue -Name QT.LOCAL -QmgrName QM1 | Set-WMQQueue -DefaultReadAhead Yes -PropertyControl None -DefaultPutResponseType Async -Force
                (Get-WMQQueue -Name QT.LOCAL -QmgrName QM1) | ForEach-Object { '' + $_.DefaultReadAhead + $_.PropertyControl + $_.DefaultPutResponseType }
                Get-WMQQueue -Name QT.MODEL -QmgrName QM1 | Remove-WMQQueue -Force
                (Get-WMQQueue -Name 'QT.*' -QmgrName QM1).Count").NoErrors();
            // Starting the concatenation with '' makes the three enum values join as text, which
            // gives YesNoneAsync.
            Assert.Equal(new[] {
                "MQAliasQueue QT.ALIAS True", "MQLocalQueue QT.LOCAL True", "MQModelQueue QT.MODEL True", "MQRemoteQueue QT.REMOTE True",
                "local one/10", "RQ", "changed", "YesNoneAsync", "3" }, r.Lines);
        }

        [Fact]
        public void DuplicateIsRefusedUnlessReplacedAndLikeCopiesTheTemplate()
        {
            // The second QD.ONE without -Replace fails and keeps 'first'. QD.TWO copies the type,
            // the description, a depth of 5000 and a length of 4194304 from QD.ONE. A put to the
            // copy raises its depth to 1. The third New succeeds only because of -Replace and sets
            // 'third'.
            var r = Shell.Run(@"
                New-WMQQueue -Name QD.ONE -QueueType Local -Description first -QmgrName QM1
                New-WMQQueue -Name QD.ONE -QueueType Local -Description second -QmgrName QM1
                (Get-WMQQueue -Name QD.ONE -QmgrName QM1).Description
                New-WMQQueue -Name QD.TWO -Like (Get-WMQQueue -Name QD.ONE -QmgrName QM1) -QmgrName QM1
                Get-WMQQueue -Name QD.TWO -QmgrName QM1 | ForEach-Object { $_.QueueType.ToString() + '/' + $_.Description + '/' + $_.MaximumDepth + '/' + $_.MaximumMessageLength }
                $copy = Get-WMQQueue -Name QD.TWO -QmgrName QM1
                Send-WMQMessage -Message (New-WMQMessage -StringData x) -Queue $copy
                (Get-WMQQueue -Name QD.TWO -QmgrName QM1).CurrentDepth
                New-WMQQueue -Name QD.ONE -QueueType Local -Description third -Replace -QmgrName QM1
                (Get-WMQQueue -Name QD.ONE -QmgrName QM1).Description");
            Assert.Equal(new[] { "first", "Local/first/5000/4194304", "1", "third" }, r.Lines);
            Assert.Single(r.Errors);
            // The one error is the duplicate create without -Replace.
            Assert.Contains("4001", r.Errors[0]);
        }

        [Fact]
        public void SetRefusesPropertyOfAnotherQueueType()
        {
            // A local queue takes no transmission queue, so the Set is refused by property name.
            var r = Shell.Run(@"New-WMQQueue -Name QS.LOCAL -QueueType Local -QmgrName QM1
                Get-WMQQueue -Name QS.LOCAL -QmgrName QM1 | Set-WMQQueue -TransmissionQueueName XQ -Force");
            Assert.Single(r.Errors);
            Assert.Contains("not a valid property", r.Errors[0]);
        }

        [Fact]
        public void RemovingTwiceIsAnError()
        {
            // The second Remove through the stale $q fails. The final Get finds nothing, so there
            // is no output.
            var r = Shell.Run(@"New-WMQQueue -Name QR.ONE -QueueType Local -QmgrName QM1
                $q = Get-WMQQueue -Name QR.ONE -QmgrName QM1
                $q | Remove-WMQQueue -Force
                $q | Remove-WMQQueue -Force
                Get-WMQQueue -Name QR.ONE -QmgrName QM1");
            Assert.Empty(r.Output);
            Assert.Single(r.Errors);
            Assert.Contains("2085", r.Errors[0]);
        }

        [Fact]
        public void MessagesAreSentBrowsedAndReceivedInOrder()
        {
            // BrowseAll with WaitInterval 0 reads both messages without removing them. Browse
            // reads only the first, and a plain Receive removes 'one'. ReadString(MessageLength)
            // reads each whole body. A put through the alias lands on QM.MSG, so the last browse
            // shows "two,three".
            var r = Shell.Run(@"
                New-WMQQueue -Name QM.MSG -QueueType Local -QmgrName QM1
                New-WMQQueue -Name QM.MSG.ALIAS -QueueType Alias -BaseQueueName QM.MSG -QmgrName QM1
                $q = Get-WMQQueue -Name QM.MSG -QmgrName QM1
                Send-WMQMessage -Message (New-WMQMessage -StringData one), (New-WMQMessage -StringData two) -Queue $q
                (Get-WMQQueue -Name QM.MSG -QmgrName QM1).CurrentDepth
                (Receive-WMQMessage -Queue $q -BrowseAll -WaitInterval 0 | ForEach-Object { $_.ReadString($_.MessageLength) }) -join ','
                Receive-WMQMessage -Queue $q -Browse | ForEach-Object { $_.ReadString($_.MessageLength) }
                $m = Receive-WMQMessage -Queue $q
                $m.ReadString($m.MessageLength)
                Get-WMQQueue -Name QM.MSG.ALIAS -QmgrName QM1 | ForEach-Object { Send-WMQMessage -Message (New-WMQMessage -StringData three) -Queue $_ }
                (Receive-WMQMessage -Queue $q -BrowseAll -WaitInterval 0 | ForEach-Object { $_.ReadString($_.MessageLength) }) -join ','").NoErrors();
            Assert.Equal(new[] { "2", "one,two", "one", "one", "two,three" }, r.Lines);
        }

        [Fact]
        public void MessageWithApplicationIdentityKeepsIt()
        {
            // ApplicationIdData is set on only the first message. The plain one reads back empty,
            // which gives "plain/".
            var r = Shell.Run(@"New-WMQQueue -Name QM.IDENTITY -QueueType Local -QmgrName QM1
                $q = Get-WMQQueue -Name QM.IDENTITY -QmgrName QM1
                $m = New-WMQMessage -StringData signed
                $m.ApplicationIdData = 'payroll'
                Send-WMQMessage -Message $m, (New-WMQMessage -StringData plain) -Queue $q
                Receive-WMQMessage -Queue $q -BrowseAll -WaitInterval 0 | ForEach-Object { $_.ReadString($_.MessageLength) + '/' + $_.ApplicationIdData }").NoErrors();
            Assert.Equal(new[] { "signed/payroll", "plain/" }, r.Lines);
        }

        [Fact]
        public void EmptyQueueIgnoresNoMessageUnlessAsked()
        {
            // The first Receive on an empty queue is silent. -IgnoreErrors 0 turns the same case
            // into the single error.
            var r = Shell.Run(@"New-WMQQueue -Name QM.EMPTY -QueueType Local -QmgrName QM1
                $q = Get-WMQQueue -Name QM.EMPTY -QmgrName QM1
                Receive-WMQMessage -Queue $q -WaitInterval 0
                Receive-WMQMessage -Queue $q -WaitInterval 0 -IgnoreErrors 0");
            Assert.Empty(r.Output);
            Assert.Single(r.Errors);
            Assert.Contains("reason code: 2033", r.Errors[0]);
        }

        [Fact]
        public void InhibitedPutIsRefused()
        {
            // The Send to a put-inhibited queue fails, so the depth stays 0. The Remove of the
            // empty queue succeeds, and the last Get prints nothing.
            var r = Shell.Run(@"New-WMQQueue -Name QM.INHIBIT -QueueType Local -InhibitPut Inhibited -QmgrName QM1
                Send-WMQMessage -Message (New-WMQMessage -StringData x) -Queue (Get-WMQQueue -Name QM.INHIBIT -QmgrName QM1)
                (Get-WMQQueue -Name QM.INHIBIT -QmgrName QM1).CurrentDepth
                Get-WMQQueue -Name QM.INHIBIT -QmgrName QM1 | Remove-WMQQueue -Force
                Get-WMQQueue -Name 'QM.INHIBIT*' -QmgrName QM1");
            Assert.Equal(new[] { "0" }, r.Lines);
            Assert.Single(r.Errors);
            Assert.Contains("reason code: 2051", r.Errors[0]);
        }

        [Fact]
        public void ClearEmptiesAQueueThatRemoveRefuses()
        {
            // Remove is refused while the queue holds two messages. Clear empties it, and the
            // queue is still there with depth 0.
            var r = Shell.Run(@"New-WMQQueue -Name QM.CLEAR -QueueType Local -QmgrName QM1
                $q = Get-WMQQueue -Name QM.CLEAR -QmgrName QM1
                Send-WMQMessage -Message (New-WMQMessage -StringData a), (New-WMQMessage -StringData b) -Queue $q
                $q | Remove-WMQQueue -Force
                $q | Clear-WMQQueue -Force
                (Get-WMQQueue -Name QM.CLEAR -QmgrName QM1).CurrentDepth");
            Assert.Equal(new[] { "0" }, r.Lines);
            Assert.Single(r.Errors);
            Assert.Contains("2055", r.Errors[0]);
        }

        [Fact]
        public void StatusShowsDepthAndOpenHandles()
        {
            // LastPutDateTime is MinValue before any put. $other is a second connection, and its
            // AccessQueue handle counts as one input opener in the status, alongside a depth of 3.
            // After $h.Close(), the status by name shows 0 openers and no handle line.
            var r = Shell.Run(@"New-WMQQueue -Name QM.STATUS -QueueType Local -QmgrName QM1
                $q = Get-WMQQueue -Name QM.STATUS -QmgrName QM1
                ($q | Get-WMQQueueStatus).LastPutDateTime -eq [DateTime]::MinValue
                Send-WMQMessage -Message (New-WMQMessage -StringData a), (New-WMQMessage -StringData b), (New-WMQMessage -StringData c) -Queue $q
                $other = [IBM.WMQ.MQQueueManager]::new('QM1', @{ transport = 'MQSeries Bindings' })
                $h = $other.AccessQueue('QM.STATUS', 2)
                $q | Get-WMQQueueStatus | ForEach-Object { $_.GetType().Name + ' ' + $_.CurrentQDepth + ' ' + $_.OpenInputCount + ' ' + $_.OpenOutputCount + ' ' + ($_.LastPutDateTime.Date -eq [DateTime]::Today) }
                $h.Close()
                Get-WMQQueueStatus -Name QM.STATUS -QmgrName QM1 | ForEach-Object { $_.GetType().Name + ' ' + $_.OpenInputCount }").NoErrors();
            Assert.Equal(new[] { "True", "MQQueueStatus 3 1 0 True" }, r.Lines.Take(2));
            // While $h is open, a handle status line follows the queue status line.
            Assert.StartsWith("MQQueueHandleStatus", r.Lines[2]);
            Assert.Equal(new[] { "MQQueueStatus 0" }, r.Lines.Skip(3));
        }
    }
}
