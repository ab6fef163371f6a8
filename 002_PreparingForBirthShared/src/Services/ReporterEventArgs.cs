/*
 * Carries counts of events, successes and failures plus the failure messages; setters are private,
 * so values are fixed by the constructor, and the parameterless one leaves counts zero and
 * Failures null.
 */
using System;
using System.Collections.Generic;

namespace PreparingForBirth.Shared.Services
{
    public class ReporterEventArgs:EventArgs
    {
        public ReporterEventArgs(int eventCount, int success, int fail, IEnumerable<string> failures)
        {
            EventCount = eventCount;
            Success = success;
            Fail = fail;
            Failures = failures;
        }

        public ReporterEventArgs()
        {
        }

        public int EventCount { get; private set; }

        public int Success { get; private set; }

        public int Fail { get; private set; }

        public IEnumerable<string> Failures { get; private set; } 
    }
}
