/// <summary>
/// Vector2 구조 객체
/// </summary>
public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float _x, float _y)
    {
        x = _x;
        y = _y;
    }
}

/// <summary>
/// Vector3 구조 객체
/// </summary>
public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float _x, float _y, float _z)
    {
        x = _x;
        y = _y;
        z = _z;
    }
}


/// <summary>
/// point위치 정보
/// </summary>
public struct Vector4
{
    public float x;
    public float y;
    public float z;
    public float w;

    public Vector4(float _x, float _y, float _z, float _w)
    {
        x = _x;
        y = _y;
        z = _z;
        w = _w;
    }
}
