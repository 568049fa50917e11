/*
 * Scrolls the field to the resource or field boss cell nearest the player's city and hands back
 * that cell's hit area button. Both public methods look up the cell through the cell pool,
 * searching from the city position, and share LookTo for the scroll.
 */
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    class FieldDramaView
    {
        FieldScrollView _scroller;

        FieldCellPool _cellViews;

        TerrainViewModel _terrain;

        public FieldDramaView(FieldScrollView scroller, FieldCellPool cellViews, TerrainViewModel terrain)
        {
            _scroller = scroller;
            _cellViews = cellViews;
            _terrain = terrain;
        }

        public Task<CommonView> LookAtResourceAsync(ParameterIndexedValue forcus)
        {
            var target = GetFocusedCell(forcus, (PositionIndex)_terrain.CityPosition.Item);
            return LookTo(target);
        }
        public Task<CommonView> LookAtFieldBossAsync(int? bossLevel)
        {
            var target = GetFocusedCell(bossLevel, (PositionIndex)_terrain.CityPosition.Item);
            return LookTo(target);
        }
        private Task<CommonView> LookTo(FieldCellContent cell)
        {
            if (cell != null)
            {
                var position = cell.Cell.ViewPosition;

                // The hit area button is returned only after ScrollAsync completes, so the caller
                // gets it once the cell is in view.
                return _scroller.ScrollAsync(position).OnSuccess<CommonView>(() => cell.HitAreaButton);
            }

            // When no matching cell exists, no scroll happens and the task completes at once with
            // null.
            return Task.FromResult<CommonView>(null);
        }

        FieldCellContent GetFocusedCell(ParameterIndexedValue resource, PositionIndex positionIndex)
        {
            return _cellViews.GetFocusCell(resource, positionIndex);
        }

        FieldCellContent GetFocusedCell(int? level, PositionIndex positionIndex)
        {
            return _cellViews.GetFocusCell(level, positionIndex);
        }
    }
}
