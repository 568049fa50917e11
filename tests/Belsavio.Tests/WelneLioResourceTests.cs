/*
 * Exercises WelneLio's resource, audio and timer pieces. A finder resolves a name to a package and
 * loads through it. The storaged loader keeps downloaded bytes in a local folder and checks them
 * against a version, here the lowercase hex MD5 of the content. Further tests cover a cue sheet
 * provider that keeps each entry's path under a root, an audio channel that fades its volume in
 * and out, and an interval updater that reruns a callback, retrying on failure, until the callback
 * reports it is finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Audio;
using WelneLio.Loader;
using WelneLio.Resource;
using WelneLio.Resource.Cri;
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
            /// <summary>
            /// Ignores the name and type and always loads through its one loader.
            /// </summary>
            public Task<object> LoadAsync(string name, Type type) => _loader.LoadAsync();
            public Task<IEnumerable<object>> LoadAllAsync(Type type) => throw new NotSupportedException();
        }

        class Channel : AudioChannel
        {
            /// <summary>
            /// Marked as playing from construction, so fades can run on it.
            /// </summary>
            public Channel() : base(null, new AudioCategory("Bgm", 1)) { IsPlaying = true; }
        }

        class Bytes : IBinarySerializer<byte[]>
        {
            /// <summary>
            /// Passes bytes through unchanged, so what is stored is exactly the downloaded content.
            /// </summary>
            public byte[] Serialize(byte[] value) => value;
            public byte[] Deserialize(byte[] value) => value;
        }

        [Fact]
        public async Task ResourceFoundThroughFinderIsCachedInStorageAndKeptInKeyValueStorage()
        {
            // A new folder under the temp path for each run, deleted at the end.
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var storage = new LocalFolderStorage(root);
            var bytes = Encoding.UTF8.GetBytes("hello");
            // A loader given this version accepts the stored file; one given another version
            // rejects it.
            var version = Convert.ToHexString(MD5.HashData(bytes)).ToLowerInvariant();
            var downloads = 0;
            // Every loader built here shares the one storage and counts calls to its download
            // delegate.
            StoragedResourceLoader<byte[]> Loader(string v) => new StoragedResourceLoader<byte[]>(new DelegateResourceLoader<byte[]>(
                _ => { downloads++; return Task.FromResult(bytes); }, new ResourceInfo(v, "http://host/greeting.bin", null)), storage, new Bytes());
            // Only the name "greeting" has a package; any other name gives null.
            using var finder = new ResourceFinder(new MemoryResourceProvider(),
                path => Task.FromResult<IResourcePackage>(path == "greeting" ? new LoaderPackage(Loader(version)) : null));

            Assert.Equal(bytes, await finder.LoadAsync<byte[]>("greeting"));
            // A new loader with the same version finds the stored copy, so the download ran only
            // once.
            Assert.Equal(bytes, await Loader(version).LoadAsync());
            Assert.Equal(1, downloads);
            // A name with no package ends in ResourceLoaderException.
            await Assert.ThrowsAsync<ResourceLoaderException>(() => finder.LoadAsync<byte[]>("missing"));
            // A version that doesn't match the content fails with an exception wrapping
            // ResourceLoaderException, and nothing counts as cached for that version.
            var ex = await Assert.ThrowsAsync<Exception>(() => Loader("0123").LoadAsync());
            Assert.IsType<ResourceLoaderException>(ex.InnerException);
            Assert.False(new ResourceInfo("0123", "http://host/greeting.bin", null).IsCached(storage));

            // The key-value storage keeps its entries in a subfolder of the same storage; reading
            // a deleted key gives null.
            var kv = new LocalFolderKeyValueStorage(storage.OpenFolder("kv"));
            kv.Write("greeting", version);
            Assert.Equal(version, kv.Read("greeting"));
            Assert.Equal(new[] { "greeting" }, kv.Keys);
            kv.Delete("greeting");
            Assert.Null(kv.Read("greeting"));
            Directory.Delete(root, true);
        }

        [Fact]
        public async Task CueSheetFoundThroughFinderIsKeptUnderTheRootPath()
        {
            var loads = 0;
            // Each package built here joins "/data" with the file name its loader returns, which
            // counts up with every load.
            var cueSheets = new CriCueSheetResourceProvider("Voice/");
            var finder = new ResourceFinder(cueSheets, cueSheets, name => Task.FromResult<IResourcePackage>(
                new CriCueSheetResourcePackage("/data", new DelegateResourceLoader<string>(_ => Task.FromResult(++loads + ".acb")), name)));

            // The first load calls the loader once and gives "/data/1.acb".
            Assert.Equal("/data/1.acb", await finder.LoadAsync<string>("a01"));
            await Task.Delay(10);
            // The second load gets the same path without calling the loader again.
            Assert.Equal("/data/1.acb", await finder.LoadAsync<string>("a01"));
            Assert.Equal(1, loads);
            // A name that was never loaded gives null straight from the provider instead of a
            // task.
            Assert.Null(cueSheets.LoadAsync<string>("a02"));
        }

        [Fact]
        public async Task FadesMoveTheVolumeAndAStopCancelsThem()
        {
            var channel = new Channel();
            // A fade-in ends at its target volume.
            await channel.FadeIn(TimeSpan.FromMilliseconds(60), 0.8f, CancellationToken.None);
            Assert.Equal(0.8f, channel.Volume);

            // A fade-out stops the channel but leaves Volume at 0.8.
            await channel.FadeOut(TimeSpan.FromMilliseconds(60), CancellationToken.None);
            Assert.False(channel.IsPlaying);
            Assert.Equal(0.8f, channel.Volume);

            var playing = new Channel();
            var fade = playing.FadeIn(TimeSpan.FromSeconds(5), 1f, CancellationToken.None);
            // Stopping during a 5-second fade cancels the fade's task.
            playing.Stop();
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => fade);
        }
    
        [Fact]
        public async Task IntervalUpdaterRetriesAFailureAndStopsWhenFinished()
        {
            var runs = 0;
            var done = new TaskCompletionSource<int>();
            // Runs 1 and 3 return null and go on, run 2 throws and is retried under
            // ErrorHandlingMethod.Retry, and run 4 returns Finished.
            IntervalUpdater.Start(() =>
            {
                if (++runs == 2) throw new InvalidOperationException();
                if (runs < 4) return null;
                done.SetResult(runs);
                return IntervalUpdateOptions.Finished;
            }, TimeSpan.FromMilliseconds(10), ErrorHandlingMethod.Retry);
            Assert.Equal(4, await done.Task);
            // Five more intervals pass with no run after Finished.
            await Task.Delay(50);
            Assert.Equal(4, runs);
        }
    }
}
