/*
 * Registers a loader for the _Base scene, adds a BootstrapPage and runs one engine frame. Then
 * checks that the scene loaded exactly once and that the page compares equal to null afterwards,
 * as a destroyed component does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Belsavio.Tests
{
    [Collection("Engine")]
    public class BootstrapTests
    {
        [Fact]
        public void BootstrapPageLoadsTheBaseScene()
        {
            var loaded = 0;
            SceneManager.Register("_Base", () => loaded++);
            var page = new GameObject("BootstrapPage").AddComponent<BootstrapPage>();
            PlayerLoop.Frame();
            Assert.Equal(1, loaded);
            Assert.True(page == null);
        }
    }
}
