/// <summary>
/// 초기화, 프레임, 해제 루틴을 가진 객체의 기반입니다
/// </summary>
public abstract class BasicClassRoutine
{
    public abstract void Init();
    public abstract void Frame();
    public abstract void Release();
}
