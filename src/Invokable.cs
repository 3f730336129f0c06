/// <summary>
/// Метод без параметров, который вызывается с задержкой через Invoker
/// </summary>
public delegate void Invokable();
