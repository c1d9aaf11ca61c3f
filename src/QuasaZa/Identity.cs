namespace QuasaZa
{
    /// <summary>
    /// 用户身份：离线、学生、老师
    /// A user never set up is Offline. Teacher is the same value as Master, the name UserManager
    /// sets for a teacher.
    /// </summary>
    public enum Identity
    {
        Offline,
        Player,
        Master,
        Teacher = Master
    }
}
