/*
 * Event arguments that carry one error message string.
 */
using System;

namespace Motion18E.Model
{
    public class ErrorMessageEventArgs:EventArgs
    {
        private string errorMessage;
    }
}
