// Test helper: runs the game through the host with its own PlayerPrefs file and captured output.
using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public sealed class Play : IDisposable
    {
        public readonly StringWriter Output = new StringWriter();
        public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
        public Runner Runner;

        /// <summary>Starts a run at the scene, on this test's PlayerPrefs file (kept between runs of one test).</summary>
        public Play Start(string scene = "CompanyScene", int seed = 1)
        {
            Runner = new Runner(Output, PrefsFile, seed);
            Runner.Start(scene);
            return this;
        }

        public Play Do(params string[] lines)
        {
            foreach (string line in lines)
            {
                Runner.Run(line);
                Assert.DoesNotContain("[exception]", Text);
            }
            return this;
        }

        public string Text { get { return Output.ToString(); } }

        public static T Find<T>(string name) where T : Component
        {
            GameObject go = GameObject.Find(name);
            Assert.True(go != null, "no active object " + name);
            return go.GetComponent<T>();
        }

        public void Dispose() { File.Delete(PrefsFile); }
    }
}
