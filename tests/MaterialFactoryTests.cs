using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class MaterialFactoryTests
{
    // One material per shader name, named after the text past the last slash; an unknown
    // shader throws; Dispose destroys every cached material.
    [Fact]
    public void CachesNamesAndDisposesMaterials()
    {
        Engine.Reset();
        Shader.Register("Hidden/Fx/Blur");
        Shader.Register("Plain");
        var factory = new MaterialFactory();

        var blur = factory.Get("Hidden/Fx/Blur");
        var plain = factory.Get("Plain");
        Assert.Same(blur, factory.Get("Hidden/Fx/Blur"));
        Assert.Equal("PostFX - Blur", blur.name);
        Assert.Equal("PostFX - Plain", plain.name);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));

        factory.Dispose();
        Engine.Step();
        Assert.True(blur == null);
        Assert.True(plain == null);
        Assert.NotSame(blur, factory.Get("Hidden/Fx/Blur"));
    }
}
