/*
 * Holds a project configuration as a single string.
 */
namespace Motion18E.Model
{
    public class ProjectConfig
    {
        private string config;
    }
}
