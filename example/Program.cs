using UnityEngine;

public static class Program
{
    public static void Main()
    {
        EngineHost.Reset();
        EngineHost.RunFrame();
    }
}
