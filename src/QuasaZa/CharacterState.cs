namespace QuasaZa
{
    /// <summary>
    /// 角色状态
    /// </summary>
    public enum CharacterState
    {
        Waiting,
        Ready
    }
}
