/// <summary>
/// Supplies one T per type argument, built with T's parameterless constructor inside the nested
/// class's static constructor, which the runtime runs once, on the first read of Instance. The
/// private constructor keeps the provider itself from being instantiated.
/// </summary>
public class SingletonProvider<T> where T : new()
{
    /// <summary>
    /// 使用私有构造函数，以免被外界实例化
    /// </summary>
    SingletonProvider()
    {

    }

    /// <summary>
    /// 定义一个静态的类级别实例，用于保存该类的唯一实例
    /// 将类T的实例化方法放在静态类构造函数中。
    /// 静态构造函数是线程安全的，由CLR负责初始化
    /// </summary>
    public static T Instance
    {
        get
        {
            return SingletonCreator.instance;
        }
    }

    /// <summary>
    /// 定义一个静态的类用来做类级别的初始化操作
    /// </summary>
    private class SingletonCreator
    {
        internal static readonly T instance;

        static SingletonCreator()
        {
            instance = new T();
        }

        public SingletonCreator()
        {

        }
    }
}
