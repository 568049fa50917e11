/*
 * Holds one terrain cell's model position, its converted view position and its decoded terrain
 * code, all read through the parent terrain view model. SetPosition refreshes these and then
 * raises PositionUpdated, and changing IsEnabled raises the same notification, so one subscription
 * covers both changes.
 */
using global::System;
using global::System.Reactive.Subjects;
using global::System.Reactive.Linq;
using global::System.Reactive;
using global::System.Threading;
using global::System.Threading.Tasks;
using global::System.Collections.Generic;

using global::Belsavio.Pages.Field;
using global::WelneLio;
using global::Belsavio;
using global::Belsavio;
using global::Belsavio ;
using global::Belsavio.DataModels ;

namespace Belsavio.Pages.Field {
    
    public class CellViewModel {
        private bool _isEnabled;

        public TerrainViewModel Parent { get; }
        public Vector ViewPosition { get; private set; } = Vector.Invalid;
        public PositionIndex ModelPosition { get; private set; } = PositionIndex.Invalid;

        Subject<Null> _PositionUpdated = new Subject<Null>();

        public CellViewModel(TerrainViewModel parent) {
            Parent = parent;
        }

        public TerrainCode Code { get; private set; }

        public PositionIndex QuarterPosition {
            get {
                return QuarterView.Convert(ModelPosition);
            }
        }

        public int QuarterPreviousY { get; private set; }

        internal bool SetPosition(PositionIndex modelPosition) {
            // This is saved before the early return, so even a repeated position overwrites
            // QuarterPreviousY with the current quarter-view Y.
            QuarterPreviousY = QuarterPosition.Y;

            // A repeated position returns false and skips the recompute and the notification.
            if (ModelPosition == modelPosition) return false;

            ModelPosition = modelPosition;
            ViewPosition = Parent.Dimension.Matrix.Convert(modelPosition);
            Code = TerrainCode.Decode(Parent.Terrain[
                    modelPosition.X,
                    modelPosition.Y]);

            // This is raised only after ViewPosition and Code are updated, so subscribers read the
            // new values.
            _PositionUpdated.OnNext(null);

            return true;
        }

        public IObservable<Null> PositionUpdated {
            get { return _PositionUpdated; }
        }

        public bool IsEnabled {
            get {
                return _isEnabled;
            }
            internal set {
                // Setting the same value returns early, so no extra notification is sent.
                if (_isEnabled == value) return;
                _isEnabled = value;
                _PositionUpdated.OnNext(null);
            }
        }
    }
}
