/*
 * Lists the cursor-line annotation modes: none, one line, or two lines.
 */
namespace BaseScopeChart.Model
{
    public enum AnnotationMode
    {
        None = 0,   
        Single = 1,   
        Double = 2   
    }
}
