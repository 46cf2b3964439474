// Replacement for AutomationFlag of the maker's automation helper library (torneTec.Common.Automation),
// which cannot be had. It marks the current thread as serving an automation call.
using System;

namespace torneTec.Common.Automation
{
    /// <summary>
    /// Scope in which the current thread serves an automation call.
    /// </summary>
    public class AutomationFlag : IDisposable
    {
        [ThreadStatic]
        private static bool s_IsAutomated;

        private readonly bool m_Previous;

        /// <summary>
        /// Sets IsAutomated on the current thread until the scope is disposed.
        /// </summary>
        /// <param name="IsAutomated">value for the scope</param>
        public AutomationFlag(bool IsAutomated)
        {
            m_Previous = s_IsAutomated;
            s_IsAutomated = IsAutomated;
        }

        /// <summary>
        /// True inside an automation scope of the current thread.
        /// </summary>
        public static bool IsAutomated
        {
            get
            {
                return s_IsAutomated;
            }
        }

        /// <summary>
        /// Restores the value found when the scope was opened.
        /// </summary>
        public void Dispose()
        {
            s_IsAutomated = m_Previous;
        }
    }
}
