public class BuildingsController
{
    public class Environment
    {
        public enum EnvironmentType
        {
            Mountains,
        }
    }

    /// <summary>
    /// True while the buildings around the road are mountains.
    /// </summary>
    public static bool IsMountains;
}
