/*
 * Immutable data context for one slideshow image, holding only the asset path that
 * DramaSlideShowContent loads.
 */
using WelneLio;
using WelneLio.ComponentModel;
using UnityEngine.UI;
using System.IO;
using WelneLio.Timeline;
using Belsavio.ResourceModel;
using Belsavio.DataModels;

namespace Belsavio.Common.Drama
{
    public class DramaSlideShowContentModel
    {
        public DramaSlideShowContentModel(string path)
        {
            Path = path;
        }
        public string Path { get; private set; }
    }
}
