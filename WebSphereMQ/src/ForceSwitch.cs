namespace WebSphereMQ
{
    using System.Management.Automation;

    /// <summary>
    /// -Force skips the confirmation prompt, but not a -WhatIf preview.
    /// </summary>
    internal static class ForceSwitch
    {
        /// <summary>
        /// True when -Force is set and no -WhatIf (switch or preference) is in force, so that
        /// "Forced(...) || ShouldProcess(...)" still only previews under -WhatIf.
        /// </summary>
        internal static bool Forced(this PSCmdlet cmdlet, bool force)
        {
            object whatIf;
            bool preview = cmdlet.MyInvocation.BoundParameters.TryGetValue("WhatIf", out whatIf)
                ? ((SwitchParameter)whatIf).IsPresent
                : LanguagePrimitives.IsTrue(cmdlet.GetVariableValue("WhatIfPreference"));
            return force && !preview;
        }
    }
}
