public class GameManager
{
    public ProfileUser profileUser = new ProfileUser();
}

public class ProfileUser
{
    /// <summary>
    /// Set at sign-in.
    /// </summary>
    public string username;
}
