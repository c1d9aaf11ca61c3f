namespace QuasaZa
{
    /// <summary>
    /// 旋转轴：Obverse turns forward, Verso back, about the same axis.
    /// </summary>
    public enum RotateAxis
    {
        rotateObverseX,
        rotateObverseY,
        rotateObverseZ,
        rotateVersoX,
        rotateVersoY,
        rotateVersoZ
    }
}
