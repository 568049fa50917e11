/*
 * Creates and holds one cell view for every terrain cell and keeps them in sync with terrain
 * updates. The constructor takes a view from the shared content cache for each cell and subscribes
 * to three streams: background changes update the merged field mesh, added foreground objects move
 * object images to the front, and terrain updates run OnUpdated. OnUpdated stores the visible
 * cells in the order the terrain gives, fixes the draw order of cells holding objects and rebuilds
 * the mesh from that ordered buffer. The class also finds the nearest resource or boss cell for
 * focusing, and returns all views to the cache through StoreCellContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using SystemAsync;
using WelneLio.Support.Unity;
using WelneLio.Timeline;
using UniRx;
namespace Belsavio.Pages.Field
{
    class FieldCellPool : IDisposable, SystemAsync.IAsyncDisposable
    {
        /// <summary>
        /// Layer group position seen on the previous SuspendUpdateWhileScrolling call, compared
        /// with the current one to measure movement.
        /// </summary>
        Vector3 _prevPosition = Vector3.zero;

        FieldCellContent _cellPrefab;
        GameObject _cellPanel;
        FieldLayerGroup _layerGroup;
        FieldSpriteSource _sprite;

        FieldCellContentCache _cellCache;
        FieldMeshBuilder _meshedFieldBuilder;
        FieldCellBossPool _fieldBossPool;
        FieldCellBossInfoContentPool _fieldBossInfoContentPool;

        Font _nameFont;
        ShortenedDisplayNameCache _displayNameCache;
        WorldType _worldType;
        FieldCellContent[,] _cellViews;

        CompositeDisposable _subscription = new CompositeDisposable();
        /// <summary>
        /// Cells from the latest terrain update in the order given by its index list; SortObjects,
        /// SetSuspendUpdate and the mesh rebuild all work on this buffer.
        /// </summary>
        FieldCellContent[] _sortedCellViewBuffer;
        /// <summary>
        /// Holds only the cells that have an object, filling its first numberOfObjects slots; slots
        /// after that may hold cells from earlier updates.
        /// </summary>
        FieldCellContent[] _sortedCellViewWithObjectBuffer;
        FieldCellEffectPrefabCacheContent _fieldCellEffectPrefabCacheContent;

        public FieldCellPool(FieldCellContent cellPrefab, GameObject cellPanel, FieldLayerGroup layerGroup, FieldSpriteSource sprite, FieldLayoutModel layout, FieldCellContentCache cellCache, MeshRenderer _meshedFieldRenderer, Belsavio.Pages.RecordingSetting recording, Font nameFont, ShortenedDisplayNameCache displayNameCache, FieldCellBossInfoContent fieldCellBossInfoPrefab, FieldCellEffectPrefabCacheContent fieldCellEffectPrefabCacheContent)
        {
            _cellPrefab = cellPrefab;
            _cellPanel = cellPanel;
            _layerGroup = layerGroup;
            _sprite = sprite;
            _cellCache = cellCache;

            _meshedFieldBuilder = new FieldMeshBuilder(_meshedFieldRenderer, sprite);
            // The mesh builder is disposed along with the subscriptions when Dispose runs.
            _subscription.Add(_meshedFieldBuilder);
            _nameFont = nameFont;
            _displayNameCache = displayNameCache;
            _worldType = layout.Terrain.World.WorldType;
            _fieldCellEffectPrefabCacheContent = fieldCellEffectPrefabCacheContent;
            
            _fieldBossPool = new FieldCellBossPool(_cellPrefab.GetAssetManager(), _layerGroup.CacheLayer);
            _fieldBossInfoContentPool = new FieldCellBossInfoContentPool(fieldCellBossInfoPrefab, _layerGroup.CacheLayer);
            
            // MapCells builds a 2D array with one view per terrain cell, and GetFocusCell and
            // StoreCellContent both scan this array.
            _cellViews = layout.Terrain.MapCells(x => Create(x, recording));

            // Each view's background change is mapped to the view itself so that the merged stream
            // tells the mesh builder which cell to redraw.
            var backgroundUpdates = _cellViews.Cast<FieldCellContent>()
                .Select(x => x.BackgroundChanged.Select(_ => x));

            backgroundUpdates.Merge().Subscribe(x => { _meshedFieldBuilder.UpdateSprite(x); }).AddTo(_subscription);

            var objectUpdates = layout.Terrain.Cells.Select(x => x.Foreground.Changed.Where(y => y == UpdateCellType.Add));
            // SortObjects reads _sortedCellViewBuffer, which stays null until the first terrain
            // update. An object change before that is ignored.
            objectUpdates.Merge().Subscribe(_ => SortObjects()).AddTo(_subscription);
            
            // Terrain updates pass the positions now shown and whether they came from scaling,
            // which picks the draw-order handling in OnUpdated.
            layout.Terrain.Updated.Subscribe(x => { OnUpdated(x.ByScaling, x.CellIndices); }).AddTo(_subscription);
        }

        FieldCellContent Create(CellContentModel cell, Belsavio.Pages.RecordingSetting recording)
        {
            //セルビューの生成
            var cellView = _cellCache.GetContent(_cellPanel);
            cellView.Initialize(cell, _sprite, _layerGroup.ObjectLayer, _fieldBossPool, _fieldBossInfoContentPool, recording.IsRecordingMode, _nameFont, _displayNameCache, _worldType, _fieldCellEffectPrefabCacheContent);
            return cellView;
        }

        void OnUpdated(bool byScaling, PositionIndex[] cellIndices)
        {
            // Buffers are reallocated only when the number of shown cells changes; otherwise they
            // are overwritten in place on each update.
            if (_sortedCellViewBuffer == null || _sortedCellViewBuffer.Length != cellIndices.Length)
            {
                _sortedCellViewBuffer = new FieldCellContent[cellIndices.Length];
                _sortedCellViewWithObjectBuffer = new FieldCellContent[cellIndices.Length];
            }

            int numberOfObjects = 0;
            for (var i = 0; i < cellIndices.Length; ++i)
            {
                var cellIndex = cellIndices[i];
                //セルインデックスからビューを取得
                var cellView = _cellViews[cellIndex.X, cellIndex.Y];

                //ビューをソートリストに格納
                _sortedCellViewBuffer[i] = cellView;

                if (cellView.HasObject)
                {
                    _sortedCellViewWithObjectBuffer[numberOfObjects++] = cellView;
                }
            }

            //1/4表示への切り替え時はレイヤー入れ替えを行う。
            if (byScaling)
            {
                SortObjects();
            }
            else
            {
                // In one loop, "direct" walks the object cells from the start and "forward" walks
                // them from the end, so with three cells the pairs are 0 and 2, 1 and 1, then 2
                // and 0; cells that moved up are brought to the front in forward order and cells
                // that moved down are sent to the back in reverse order.
                for (int i = 0; i < numberOfObjects; ++i)
                {
                    var direct = _sortedCellViewWithObjectBuffer[i];
                    //上方向への移動時は、前面に持ってくる
                    if (direct.Cell.QuarterPosition.Y > direct.Cell.QuarterPreviousY)
                    {
                        direct.SetImageAsLastSibling();
                    }

                    var forward = _sortedCellViewWithObjectBuffer[numberOfObjects - i - 1];
                    //下方向への移動時は、背面に持ってくる
                    if (forward.Cell.QuarterPosition.Y < forward.Cell.QuarterPreviousY)
                    {
                        forward.SetImageAsFirstSibling();
                    }
                }
            }

            // Rebuild runs after the sibling order changes, using the full ordered buffer of shown
            // cells.
            _meshedFieldBuilder.Rebuild(_sortedCellViewBuffer);
        }

        void SortObjects()
        {
            if (_sortedCellViewBuffer == null)
            {
                return;
            }
            // Every object cell is moved to the last sibling in buffer order, so the buffer order
            // becomes their draw order.
            var objectCell = _sortedCellViewBuffer.Where(x => x.HasObject);
            foreach (var cell in objectCell)
            {
                cell.SetImageAsLastSibling();
            }
        }

        bool _prevScrollingState;
        /// <summary>
        /// Treats the field as scrolling when the layer group moved more than 5 units since the
        /// previous call, since the squared length is compared with 25: a move of (3, 4) gives 25
        /// and does not count, a move of (4, 4) gives 32 and does.
        /// </summary>
        public void SuspendUpdateWhileScrolling()
        {
            var position = _layerGroup.transform.localPosition;
            
            var moved = _prevPosition - position;
            
            var length = moved.sqrMagnitude;

            _prevPosition = position;

            bool isScrolling = length > 25;
            // Cells are told only when the scrolling state flips, not on every call.
            if (_prevScrollingState == isScrolling)
            {
                return;
            }
            
            SetSuspendUpdate(isScrolling);
            _prevScrollingState = isScrolling;
        }

        /// <summary>
        /// Only the cells shown in the latest terrain update are suspended or resumed, and nothing
        /// happens before the first update fills the buffer.
        /// </summary>
        void SetSuspendUpdate(bool suspend)
        {
            if (_sortedCellViewBuffer == null)
            {
                return;
            }
            for (int i = 0; i < _sortedCellViewBuffer.Length; ++i)
            {
                _sortedCellViewBuffer[i].SetSuspendUpdate(suspend);
            }
        }

        public FieldCellContent GetFocusCell(ParameterIndexedValue resource, PositionIndex positionIndex)
        {
            // Keeps collectable resource cells, and when resource is given only those whose
            // resource code matches; the result is the one nearest positionIndex, or null when
            // none match.
            var collectable = _cellViews.Cast<FieldCellContent>()
                .Where(x => x.Detail != null && x.Detail.Discriminator == FieldDetailType.Resource && (resource == null || ((FieldDetailResource)x.Detail).Resource.Code == resource.Code) && x.Detail.IsCollectable);

            return collectable.Nearest(positionIndex);
        }

        public FieldCellContent GetFocusCell(int? level, PositionIndex positionIndex)
        {
            // Keeps field boss cells, and when level is given only bosses of that level; the
            // nearest one is returned, or null when none match.
            var collectable = _cellViews.Cast<FieldCellContent>()
                .Where(x => x.Detail != null && x.Detail.Discriminator == FieldDetailType.FieldBoss && (level == null || ((FieldDetailFieldBoss)x.Detail).FieldBoss.FieldBossMaster.Level == level.Value));
            
            return collectable.Nearest(positionIndex);
        }

        public void Dispose()
        {
            // Disposes the background, object and terrain subscriptions together with the mesh
            // builder; the boss pool is released separately through DisposeAsync.
            _subscription.Dispose();

            _sortedCellViewBuffer = null;

            _displayNameCache = null;
        }

        public Task DisposeAsync()
        {
            return _fieldBossPool.DisposeAsync();
        }

        /// <summary>
        /// Resets every cell view and returns it to the shared content cache, and then clears the
        /// cache of boss info contents.
        /// </summary>
        public void StoreCellContent()
        {
            var i = _cellViews.GetLength(0);
            var j = _cellViews.GetLength(1);

            for (int x = 0; x < i; x++)
            {
                for (int y = 0; y < j; y++)
                {
                    var cell = _cellViews[x,y];
                    
                    cell.Reset();
                    _cellCache.ReleaseContent(cell);
                }
            }
            
            _fieldBossInfoContentPool.ClearCache();

        }
    }

    static class CellContentExtensions
    {
        public static FieldCellContent Nearest(this IEnumerable<FieldCellContent> cells, PositionIndex position)
        {
            // OrderBy is stable, so when two cells are at equal distance the one enumerated first
            // wins; FirstOrDefault returns null for an empty sequence.
            return cells.OrderBy(x => PositionIndex.GetDistance(x.Detail.Position, position)).FirstOrDefault();
        }
    }

}
