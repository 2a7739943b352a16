/*
 * Creates its TClass instance lazily on the first read of Instance and calls Init right after
 * construction; Release clears the stored instance, so the next read of Instance builds and
 * initialises a new one.
 */
using System;

/// <summary>
/// BasicClassRoutine 을 상속받는 객체의 단일 인스턴스를 생성하고 관리합니다
/// </summary>
/// <typeparam name="TClass"></typeparam>
public class Singleton<TClass> : BasicClassRoutine where TClass : BasicClassRoutine
{
    static TClass instance;
    public static TClass Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (TClass)Activator.CreateInstance(typeof(TClass));
                instance.Init();
            }

            return instance;
        }
    }

    public static bool isInstance
    {
        get
        {
            return (instance != null);
        }
    }

    public override void Init()
    {
    }


    public override void Frame()
    {
    }

    public override void Release()
    {
        instance = null;
    }
}
