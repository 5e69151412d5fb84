/*
 * Annotation choices: None = 0, Single = 1 and Double = 2.
 */
using System;

namespace Motion18E.Model
{
    public enum AnnotationMode
    {
        None,
        Single,
        Double
    }
}
