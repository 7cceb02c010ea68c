/*
 * Two-step indicator whose members have the values 0 and 1.
 */
using System;

namespace QuaveDex.Entity.Enum
{
    public enum HandStep
    {
        Step1 = 0,
        Step2 = 1
    }
}
