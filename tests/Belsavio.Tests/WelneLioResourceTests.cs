using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Audio;
using WelneLio.Loader;
using WelneLio.Resource;
using WelneLio.Storage;
using WelneLio.Timer;
using Xunit;

namespace Belsavio.Tests
{
    public class WelneLioResourceTests
    {
        class LoaderPackage : IResourcePackage
        {
            readonly IResourceLoader _loader;
            public LoaderPackage(IResourceLoader loader) => _loader = loader;
            public Task<object> LoadAsync(string name, Type type) => _loader.LoadAsync();
            public Task<IEnumerable<object>> LoadAllAsync(Type type) => throw new NotSupportedException();
        }

        class Channel : AudioChannel
        {
            public Channel() : base(null, new AudioCategory("Bgm", 1)) { IsPlaying = true; }
        }

        [Fact]
        public async Task ResourceFoundThroughFinderIsSharedAndStoredInKeyValueStorage()
        {
            var loads = 0;
            var info = new ResourceInfo("v1", "http://host/greeting.txt", "text/plain");
            var loader = new DelegateResourceLoader<string>(i => { loads++; return Task.FromResult("hello " + i.Url); }, info);
            using var finder = new ResourceFinder(new MemoryResourceProvider(),
                path => Task.FromResult<IResourcePackage>(path == "greeting" ? new LoaderPackage(loader) : null));

            var text = await finder.LoadAsync<string>("greeting");
            Assert.Equal("hello http://host/greeting.txt", text);
            Assert.Equal(text, await finder.LoadAsync<string>("greeting"));
            Assert.Equal(1, loads);
            await Assert.ThrowsAsync<ResourceLoaderException>(() => finder.LoadAsync<string>("missing"));

            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var kv = new LocalFolderKeyValueStorage(new LocalFolderStorage(root).OpenFolder("kv"));
            kv.Write("greeting", text);
            Assert.Equal(text, kv.Read("greeting"));
            Assert.Equal(new[] { "greeting" }, kv.Keys);
            kv.Delete("greeting");
            Assert.Null(kv.Read("greeting"));
            Directory.Delete(root, true);
        }

        [Fact]
        public async Task FadesMoveTheVolumeAndAStopCancelsThem()
        {
            var channel = new Channel();
            await channel.FadeIn(TimeSpan.FromMilliseconds(60), 0.8f, CancellationToken.None);
            Assert.Equal(0.8f, channel.Volume);

            await channel.FadeOut(TimeSpan.FromMilliseconds(60), CancellationToken.None);
            Assert.False(channel.IsPlaying);
            Assert.Equal(0.8f, channel.Volume);

            var playing = new Channel();
            var fade = playing.FadeIn(TimeSpan.FromSeconds(5), 1f, CancellationToken.None);
            playing.Stop();
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => fade);
        }
    
        [Fact]
        public async Task IntervalUpdaterRetriesAFailureAndStopsWhenFinished()
        {
            var runs = 0;
            var done = new TaskCompletionSource<int>();
            IntervalUpdater.Start(() =>
            {
                if (++runs == 2) throw new InvalidOperationException();
                if (runs < 4) return null;
                done.SetResult(runs);
                return IntervalUpdateOptions.Finished;
            }, TimeSpan.FromMilliseconds(10), ErrorHandlingMethod.Retry);
            Assert.Equal(4, await done.Task);
            await Task.Delay(50);
            Assert.Equal(4, runs);
        }
    }
}
