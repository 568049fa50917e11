/*
 * Creates one cell view per layout cell when constructed and keeps the views' sibling order in
 * step with each cell's Y position whenever the layout reports an update. Each view is built from
 * the prefab under the cell panel and is given the sprite source plus the layer group's cell and
 * object layers. The pool is also searched for the nearest resource or field boss cell to a given
 * position. Disposing it ends the layout subscription only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Support.Unity;
using UnityEngine;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// シーン上のCell表示Prefabのプール
    /// </summary>
    internal class CellPool : IDisposable
    {
        private List<CellContent> _cellViews = new List<CellContent>();
        private CellContent _cellPrefab;
        private GameObject _cellPanel;
        private FieldLayerGroup _layerGroup;
        private SpriteSource _sprite;
        private IDisposable _subscription;

        public CellPool(CellContent cellPrefab, GameObject cellPanel, 
            FieldLayerGroup layerGroup, SpriteSource sprite, FieldLayoutModel layout)
        {
            _cellPrefab = cellPrefab;
            _cellPanel = cellPanel;
            _layerGroup = layerGroup;
            _sprite = sprite;
            // ToArray takes a snapshot of the cells, so the pool holds exactly one view for each
            // cell present at construction time.
            foreach (CellContentModel cell in layout.Cells.ToArray())
            {
                CellContent pooled = Create(cell);
                _cellViews.Add(pooled);
            }
            // The first pass runs as a non-scaling update, so only cells whose Y already differs
            // from QuarterPreviousY are reordered.
            OnUpdated(false);
            _subscription = layout.Updated.Subscribe(x => OnUpdated(x));
        }

        private CellContent Create(CellContentModel cell)
        {
            CellContent pooled = _cellPrefab.gameObject.Create<CellContent>(_cellPanel);
            pooled.Initialize(cell, _sprite, _layerGroup.CellLayer, _layerGroup.ObjectLayer);
            return pooled;
        }

        /// <summary>
        /// A later sibling draws on top, so a larger Y ends up in front.
        /// </summary>
        private void OnUpdated(bool byScaling)
        {
            if (byScaling)
            {
                // On scaling, every view is moved to the end in ascending Y order, which rebuilds
                // the whole order.
                foreach (CellContent pooled in _cellViews.OrderBy(c => c.Cell.QuarterPosition.Y))
                {
                    pooled.SetImageAsLastSibling();
                }
            }
            else
            {
                // Without scaling, only moved cells are touched. If cells A and B move down to Y 5
                // and 7, A is sent to the end and then B, giving ..., A, B.
                foreach (CellContent pooled in _cellViews.Where(c => c.Cell.QuarterPosition.Y > c.Cell.QuarterPreviousY).OrderBy(c => c.Cell.QuarterPosition.Y))
                {
                    pooled.SetImageAsLastSibling();
                }
                // Cells whose Y decreased go to the front in descending order. If C is at Y 3 and
                // D at Y 1, C moves to the front and then D, giving D, C, ....
                foreach (CellContent pooled in _cellViews.Where(c => c.Cell.QuarterPosition.Y < c.Cell.QuarterPreviousY).OrderByDescending(c => c.Cell.QuarterPosition.Y))
                {
                    pooled.SetImageAsFirstSibling();
                }
            }
        }
        
        /// <summary>
        /// A null resource matches a collectable resource cell of any code. Returns null when
        /// nothing matches.
        /// </summary>
        public CellContent GetFocusCell(ParameterIndexedValue resource, PositionIndex positionIndex)
        {
            return _cellViews
                .Where(x => x.Detail != null && x.Detail.Discriminator == FieldDetailType.Resource
                    && (resource == null || ((FieldDetailResource)x.Detail).Resource.Code == resource.Code) && x.Detail.IsCollectable)
                .Nearest(positionIndex);
        }
        
        /// <summary>
        /// A null level matches field boss cells of every level.
        /// </summary>
        public CellContent GetFocusCell(int? level, PositionIndex positionIndex)
        {
            return _cellViews
                .Where(x => x.Detail != null && x.Detail.Discriminator == FieldDetailType.FieldBoss
                            && (!level.HasValue || ((FieldDetailFieldBoss)x.Detail).FieldBoss.FieldBossMaster.Level == level.Value))
                .Nearest(positionIndex);
        }

        public void Dispose()
        {
            _subscription.Dispose();
        }
    }

    static class CellContentPoolExtensions
    {
        /// <summary>
        /// Ties in distance keep the pool's order, because OrderBy is stable. An empty sequence
        /// gives null.
        /// </summary>
        public static CellContent Nearest(this IEnumerable<CellContent> cells, PositionIndex position)
        {
            // Full sort by distance, as for the field's cell contents.
            return cells.OrderBy(x => PositionIndex.GetDistance(x.Detail.Position, position)).FirstOrDefault();
        }
    }
}
