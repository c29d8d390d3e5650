using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts like a fresh launch: static state reset, an empty scene, its own
/// persistentDataPath, then the example's scene.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string mDataPath = Path.Combine(Path.GetTempPath(), "scenetest-" + Guid.NewGuid().ToString("N"));

    protected SceneTest()
    {
        // No test reaches out: downloads go to a closed port on this machine unless a test
        // points the proxy at its own server.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
        SceneRunner.Clear();
        ResetStatics();
        SceneBuilder.Build();
    }

    public void Dispose()
    {
        SceneRunner.Clear();
        if (Directory.Exists(mDataPath))
        {
            Directory.Delete(mDataPath, true);
        }
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; ++i)
        {
            SceneRunner.Step(deltaTime);
        }
    }

    /// <summary>
    /// Static state back to a fresh launch's, and this test's persistentDataPath.
    /// </summary>
    protected void ResetStatics()
    {
        ResetStatics(typeof(Config).Assembly);
        ResetStatics(typeof(SceneRunner).Assembly);
        ResetStaticsOf(typeof(hgutil.AdManager).BaseType);
        SceneRunner.PersistentDataPath = mDataPath;
    }

    private static void ResetStatics(Assembly assembly)
    {
        foreach (Type type in assembly.GetTypes())
        {
            if (!type.ContainsGenericParameters)
            {
                ResetStaticsOf(type);
            }
        }
    }

    private static void ResetStaticsOf(Type type)
    {
        // A type with static readonly fields is left alone: compiled code may hold their values.
        FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        if (Array.Exists(fields, field => field.IsInitOnly))
        {
            return;
        }
        foreach (FieldInfo field in fields)
        {
            if (!field.IsLiteral)
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
        if (type.TypeInitializer != null)
        {
            // ConstructorInfo.Invoke skips a type initializer that has already run, so it is
            // called again through a small dynamic method.
            DynamicMethod rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, type.Module, true);
            ILGenerator il = rerun.GetILGenerator();
            il.Emit(OpCodes.Call, type.TypeInitializer);
            il.Emit(OpCodes.Ret);
            ((Action)rerun.CreateDelegate(typeof(Action)))();
        }
    }
}
