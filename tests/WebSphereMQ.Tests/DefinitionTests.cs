/*
 * Runs the same lifecycle pattern on QM1 for five kinds of definition: create with New, list with
 * a wildcard Get, change with Set -Force, then remove. Several tests add a -WhatIf create or
 * change, and the expected lines show it has no effect. Most tests end with a repeated operation
 * on a removed or duplicate object, and the number of errors that produces is asserted. Lines are
 * compared exactly, so the name order of Get results matters, as does which commands print.
 */
using Xunit;

namespace WebSphereMQ.Tests
{
    /// <summary>Processes, namelists, services, topics and subscriptions.</summary>
    public class DefinitionTests
    {
        [Fact]
        public void ProcessesAreCreatedListedChangedAndRemoved()
        {
            // -Like takes PT.ONE as a template, so PT.TWO gets ApplId /bin/one without naming it.
            // The second Remove through the stale $p, after PT.ONE is already gone, is the single
            // expected error.
            var r = Shell.Run(@"
                New-WMQProcess -Name PT.ONE -ApplId /bin/one -Description first -QmgrName QM1
                New-WMQProcess -Name PT.TWO -Like (Get-WMQProcess -Name PT.ONE -QmgrName QM1) -QmgrName QM1
                Get-WMQProcess -Name 'PT.*' -QmgrName QM1 | ForEach-Object { $_.GetType().Name + ' ' + $_.Name + ' ' + $_.ApplId + ' ' + ($_.AlterationDateTime.Date -eq [DateTime]::Today) }
                Get-WMQProcess -Name PT.TWO -QmgrName QM1 | Set-WMQProcess -Description changed -Force
                (Get-WMQProcess -Name PT.TWO -QmgrName QM1).Description
                $p = Get-WMQProcess -Name PT.ONE -QmgrName QM1
                $p | Remove-WMQProcess -Force
                (Get-WMQProcess -Name 'PT.*' -QmgrName QM1).Name
                $p | Remove-WMQProcess -Force");
            // Only PT.TWO is left after PT.ONE is removed. The failing final Remove adds an error
            // but no line.
            Assert.Equal(new[] { "MQProcess PT.ONE /bin/one True", "MQProcess PT.TWO /bin/one True", "changed", "PT.TWO" }, r.Lines);
            Assert.Single(r.Errors);
        }

        [Fact]
        public void NamelistsKeepTheirNames()
        {
            // The second NT.ONE is a duplicate and fails. The -Force -WhatIf create makes nothing,
            // so NT.WHATIF is missing from the listing. A single New given two names creates
            // NT.TWO and NT.THREE from the same $one.
            var r = Shell.Run(@"
                New-WMQNamelist -Name NT.ONE -Names A, B, C -Description first -QmgrName QM1
                New-WMQNamelist -Name NT.ONE -Names D -QmgrName QM1
                New-WMQNamelist -Name NT.WHATIF -Names D -QmgrName QM1 -Force -WhatIf
                [string[]] $one = 'A', 'B', 'C'
                New-WMQNamelist -Name NT.TWO, NT.THREE -Names $one -QmgrName QM1
                Get-WMQNamelist -Name 'NT.*' -QmgrName QM1 | ForEach-Object { $_.GetType().Name + ' ' + $_.Name + ' ' + ($_.Names -join '|') + ' ' + ($_.AlterationDateTime.Date -eq [DateTime]::Today) }
                [string[]] $two = 'X', 'Y'
                Get-WMQNamelist -Name 'NT.T*' -QmgrName QM1 | Set-WMQNamelist -Names $two -Force
                ($one + $two) -join '|'
                (Get-WMQNamelist -Name NT.TWO -QmgrName QM1).Names -join '|'
                Get-WMQNamelist -Name 'NT.*' -QmgrName QM1 | Remove-WMQNamelist -Force
                Get-WMQNamelist -Name 'NT.*' -QmgrName QM1");
            // The lists given stay as they were: each request pads a copy.
            Assert.Equal(new[] { "MQNamelist NT.ONE A|B|C True", "MQNamelist NT.THREE A|B|C True", "MQNamelist NT.TWO A|B|C True", "A|B|C|X|Y", "X|Y" }, r.Lines);
            // The duplicate NT.ONE is the only failure. The 'NT.T*' Set changes both NT.TWO and
            // NT.THREE at once.
            Assert.Single(r.Errors);
            Assert.Contains("4001", r.Errors[0]);
        }

        [Fact]
        public void ServicesAreDefinedStartedAndStopped()
        {
            // Start with -PassThru writes the service back, so its Name prints. The first Stop
            // succeeds and the second, on an already stopped service, is the one error. The
            // -WhatIf Set leaves Description at 'changed'. After Remove, the final Get prints
            // nothing.
            var r = Shell.Run(@"
                New-WMQService -Name ST.ONE -StartCommand /bin/true -Description first -QmgrName QM1
                Get-WMQService -Name 'ST.*' -QmgrName QM1 | ForEach-Object { $_.GetType().Name + ' ' + $_.Name + ' ' + $_.StartCommand + ' ' + ($_.AlterationDateTime.Date -eq [DateTime]::Today) }
                New-WMQService -Name ST.WHATIF -StartCommand /bin/true -QmgrName QM1 -Force -WhatIf
                Get-WMQService -Name ST.ONE -QmgrName QM1 | Set-WMQService -Description changed -Force
                Get-WMQService -Name ST.ONE -QmgrName QM1 | Set-WMQService -Description other -Force -WhatIf
                $s = Get-WMQService -Name ST.ONE -QmgrName QM1
                $s.Description
                $s | Start-WMQService -PassThru | ForEach-Object Name
                $s | Stop-WMQService -Force
                $s | Stop-WMQService -Force
                $s | Remove-WMQService -Force
                Get-WMQService -Name 'ST.*' -QmgrName QM1");
            Assert.Equal(new[] { "MQService ST.ONE /bin/true True", "changed", "ST.ONE" }, r.Lines);
            Assert.Single(r.Errors);
            // The error text names both the action and the service, and that text is what this
            // check relies on.
            Assert.Contains("stopping ST.ONE", r.Errors[0]);
        }

        [Fact]
        public void TopicsAreCreatedListedChangedAndRemoved()
        {
            // Through -Like, TT.TWO takes the description 'first' from TT.ONE but keeps its own
            // topic string. After the Remove, $t still holds its old values. The second Remove and
            // the Set on the removed topic fail, so $t.TopicDesc still prints 'first'.
            var r = Shell.Run(@"
                New-WMQTopic -TopicName TT.ONE -TopicString sport/news -TopicDesc first -QmgrName QM1
                New-WMQTopic -TopicName TT.TWO -TopicString sport/scores -Like (Get-WMQTopic -TopicName TT.ONE -QmgrName QM1) -QmgrName QM1
                New-WMQTopic -TopicName TT.WHATIF -TopicString sport/x -QmgrName QM1 -Force -WhatIf
                Get-WMQTopic -TopicName 'TT.*' -QmgrName QM1 | ForEach-Object { $_.GetType().Name + ' ' + $_.TopicName + ' ' + $_.TopicString + ' ' + $_.TopicDesc + ' ' + ($_.AlterationDateTime.Date -eq [DateTime]::Today) }
                Get-WMQTopic -TopicName TT.TWO -QmgrName QM1 | Set-WMQTopic -TopicDesc changed -Force
                Get-WMQTopic -TopicName TT.TWO -QmgrName QM1 | Set-WMQTopic -TopicDesc other -Force -WhatIf
                (Get-WMQTopic -TopicName TT.TWO -QmgrName QM1).TopicDesc
                $t = Get-WMQTopic -TopicName TT.ONE -QmgrName QM1
                $t | Remove-WMQTopic -Force
                (Get-WMQTopic -TopicName 'TT.*' -QmgrName QM1).TopicName
                $t | Remove-WMQTopic -Force
                $t | Set-WMQTopic -TopicDesc gone -Force
                $t.TopicDesc");
            // These are five lines: two listings, the changed description, the one topic left, and
            // the stale object's description.
            Assert.Equal(new[] { "MQTopic TT.ONE sport/news first True", "MQTopic TT.TWO sport/scores first True", "changed", "TT.TWO", "first" }, r.Lines);
            // The second remove and the change of the removed topic fail; the object keeps its value.
            Assert.Equal(2, r.Errors.Length);
        }

        [Fact]
        public void SubscriptionsAreCreatedListedChangedAndRemoved()
        {
            // SUBT.TWO is created without -Destination, yet the listing expects a non-empty
            // Destination for both subscriptions. The -WhatIf Set leaves SUBT.OTHER in place.
            // -TopicObject points at SUBT.TOPIC, which is created just before that Set. Only the
            // second Remove of SUBT.ONE is expected to fail.
            var r = Shell.Run(@"
                New-WMQSub -SubName SUBT.ONE -TopicString price/fruit -Destination SUBT.Q -DestClass Provided -QmgrName QM1
                New-WMQSub -SubName SUBT.TWO -TopicString price/veg -QmgrName QM1
                Get-WMQSub -SubName 'SUBT.*' -QmgrName QM1 | ForEach-Object { $_.GetType().Name + ' ' + $_.SubName + ' ' + $_.TopicString + ' ' + ($_.Destination -ne '') + ' ' + ($_.AlterationDateTime.Date -eq [DateTime]::Today) }
                Get-WMQSub -SubName SUBT.ONE -QmgrName QM1 | Set-WMQSub -Destination SUBT.OTHER -Force
                Get-WMQSub -SubName SUBT.ONE -QmgrName QM1 | Set-WMQSub -Destination SUBT.ELSE -Force -WhatIf
                (Get-WMQSub -SubName SUBT.ONE -QmgrName QM1).Destination
                New-WMQTopic -TopicName SUBT.TOPIC -TopicString other -QmgrName QM1
                Get-WMQSub -SubName SUBT.TWO -QmgrName QM1 | Set-WMQSub -TopicString price/nuts -Force
                (Get-WMQSub -SubName SUBT.TWO -QmgrName QM1).TopicString
                Get-WMQSub -SubName SUBT.TWO -QmgrName QM1 | Set-WMQSub -TopicObject SUBT.TOPIC -Force
                (Get-WMQSub -SubName SUBT.TWO -QmgrName QM1).TopicObject
                $s = Get-WMQSub -SubName SUBT.ONE -QmgrName QM1
                $s | Remove-WMQSub -Force
                (Get-WMQSub -SubName 'SUBT.*' -QmgrName QM1).SubName
                $s | Remove-WMQSub -Force");
            // Subscriptions list under their SubName in name order. After SUBT.ONE is removed,
            // only SUBT.TWO remains.
            Assert.Equal(new[] { "MQSub SUBT.ONE price/fruit True True", "MQSub SUBT.TWO price/veg True True", "SUBT.OTHER", "price/nuts", "SUBT.TOPIC", "SUBT.TWO" }, r.Lines);
            Assert.Single(r.Errors);
        }
    }
}
