using System;
using System.IO;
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
        SceneRunner.Clear();
        ResetStatics(typeof(Config).Assembly);
        ResetStatics(typeof(SceneRunner).Assembly);
        ResetStaticsOf(typeof(hgutil.AdManager).BaseType);
        SceneRunner.PersistentDataPath = mDataPath;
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
        foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!field.IsLiteral && !field.IsInitOnly)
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
