namespace SpaceXLib
{
    /// <summary>
    /// One shared T for the whole game: made on first use of Instance, the same one afterwards.
    /// </summary>
    public class Singleton<T> where T : class, new()
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
