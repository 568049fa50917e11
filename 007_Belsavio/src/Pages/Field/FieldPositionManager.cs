/*
 * Keeps the field camera's view-space position inside the diamond covered by the model range and
 * reports when it moves into a new model cell. Update converts a cell, a model vector or a view
 * vector to view space, clamps it with the Rhombus edges and stores it. It raises
 * ModelPositionChanged only on a cell change or a forced mode. It also hands out cancellation
 * token bundles for selection dialogs: each new bundle cancels the earlier tokens,
 * EnterPositionChanging cancels the position-changed token alone, and Dispose cancels both.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using WelneLio;
using System.Threading;
using Belsavio.DataModels;
using Belsavio.Models;
using FieldObjectSelection = Belsavio.Models.FieldObjectSelection;
using Belsavio.Field.DataModels;

namespace Belsavio.Pages.Field {
    public class FieldPositionManager: IDisposable {
        public readonly struct PositionChangedArgs {
            public PositionIndex Position { get; }
            public FieldObjectUpdater.UpdateMode UpdateMode { get; }
            /// <summary>
            /// Difference is the default mode, and the implicit conversion from a bare
            /// PositionIndex uses it too.
            /// </summary>
            public PositionChangedArgs(PositionIndex position, FieldObjectUpdater.UpdateMode updateMode = FieldObjectUpdater.UpdateMode.Difference) {
                Position = position;
                UpdateMode = updateMode;
            }
            public static implicit operator PositionChangedArgs(PositionIndex p) => new PositionChangedArgs(p);
        }
        /// <summary>
        /// Holds the line A·x + B·y = K. With (A, B) a unit normal, Distance is the signed
        /// distance, positive on the outer side.
        /// </summary>
        private class Line {
            public float A { get; }
            public float B { get; }
            public float K { get; }
            /// <summary>
            /// Builds the line with normal (a, b) through the point (x0, y0).
            /// </summary>
            public Line(float a, float b, float x0, float y0): this(a, b, a * x0 + b * y0){}
            public Line(float a, float b, float k) {
                A = a;
                B = b;
                K = k;
            }
            public float Distance(Vector pos) => pos.X * A + pos.Y * B - K;
            /// <summary>
            /// A point on the inner side (distance ≤ 0) is returned unchanged; any other point is
            /// moved back along the normal onto the line.
            /// </summary>
            public Vector ClipPerpendicular(Vector pos) {
                var d = Distance(pos);
                return d <= 0
                    ? pos
                    : new Vector(pos.X - d * A, pos.Y - d * B);
            }
            /// <summary>
            /// Solves both line equations by Cramer's rule, with E as the determinant, which is
            /// nonzero for the adjacent rhombus edges this is called with.
            /// </summary>
            public Vector Vertex(Line other) {
                var k1 = K;
                var k2 = other.K;
                var E = A * other.B - B * other.A;
                var x = other.B * k1 - B * k2;
                var y = -other.A * k1 + A * k2;
                return new Vector(x / E, y / E);
            }
        }
        /// <summary>
        /// Has four edges with normals ±(y, x)/r for cell size (x, y), two through the origin and
        /// two through the far corner (x0, y0), and vertex i is where edge i meets edge i+1.
        /// Example: cell size (2, 1) and a 10×10 range give the far corner (0, 10) and the vertices
        /// (0,0), (−10,5), (0,10) and (10,5).
        /// </summary>
        private class Rhombus {
            private Line l0;
            private Line l1;
            private Line l2;
            private Line l3;
            private Vector v0;
            private Vector v1;
            private Vector v2;
            private Vector v3;
            /// <summary>
            /// Matches the next constructor with cellsX = cellsY = cells, which gives x0 = 0.
            /// </summary>
            public Rhombus(Vector size, int cells): this(size.X, size.Y, 0, size.Y*cells){}
            public Rhombus(Vector size, int cellsX, int cellsY): this(size.X, size.Y, size.X * (cellsX - cellsY) / 2, size.Y * (cellsY + cellsX) / 2){}
            private Rhombus(float x, float y, float x0, float y0) {
                var r = Math.Sqrt(x * x + y * y);
                var x1 = (float)(y / r);
                var y1 = (float)(x / r);
                l0 = new Line( x1, -y1, 0, 0);
                l1 = new Line(-x1, -y1, 0, 0);
                l2 = new Line(-x1,  y1, x0, y0);
                l3 = new Line( x1,  y1, x0, y0);
                v0 = l0.Vertex(l1);
                v1 = l1.Vertex(l2);
                v2 = l2.Vertex(l3);
                v3 = l3.Vertex(l0);
            }
            /// <summary>
            /// i &amp; 3 wraps the index, so −1 selects edge 3 and 4 selects edge 0.
            /// </summary>
            public Line Edge(int i) {
                switch(i & 3) {
                    default: return l0;
                    case 1: return l1;
                    case 2: return l2;
                    case 3: return l3;
                }
            }
            public Vector Vertex(int i) {
                switch(i & 3) {
                    default: return v0;
                    case 1: return v1;
                    case 2: return v2;
                    case 3: return v3;
                }
            }
        }

        private readonly FieldDimension _dimension;
        private readonly IntRange _modelRange;

        /// <summary>
        /// Every set raises ViewPositionChanged, even when the value is unchanged.
        /// </summary>
        public Vector ViewPosition { get => _vp; private set { _vp = value; _viewPositionChanged.OnNext(value); } }
        public IObservable<Vector> ViewPositionChanged => _viewPositionChanged;
        public IObservable<PositionChangedArgs> ModelPositionChanged => _modelPositionChanged;
        /// <summary>
        /// Starts as PositionIndex.Invalid, so the first Update reports any valid cell.
        /// </summary>
        private PositionIndex _cameraPosition = PositionIndex.Invalid;
        private Vector _vp;
        /// <summary>
        /// Recomputed from ViewPosition on each read.
        /// </summary>
        public PositionVector ModelPosition => _dimension.Matrix.ConvertBack(ViewPosition);
        private Subject<Vector> _viewPositionChanged = new Subject<Vector>();
        private Subject<PositionChangedArgs> _modelPositionChanged = new Subject<PositionChangedArgs>();

        internal FieldPositionManager(FieldDimension dimension, IntRange modelRange, PositionVector initialModelPosition) {
            _dimension = dimension;
            _modelRange = modelRange;
            _rhombus = new Rhombus(dimension.CellSize, modelRange.Width, modelRange.Height);
            // The starting position is not clipped, and because the subjects have no subscribers
            // yet this notification reaches no one.
            ViewPosition = dimension.Matrix.Convert(initialModelPosition);
        }

        public void Update(PositionIndex camera, FieldObjectUpdater.UpdateMode updateMode = FieldObjectUpdater.UpdateMode.Difference) => Update(_dimension.Matrix.Convert(camera), updateMode);
        public void Update(PositionVector camera, FieldObjectUpdater.UpdateMode updateMode = FieldObjectUpdater.UpdateMode.Difference) => Update(_dimension.Matrix.Convert(camera), updateMode);
        public void Update(Vector camera, FieldObjectUpdater.UpdateMode updateMode = FieldObjectUpdater.UpdateMode.Difference) {
            // The view position is stored on every call. The model event fires only when the
            // clipped position's cell index differs from the last one reported or the mode is
            // forced.
            camera = ClipPosition(camera);
            ViewPosition = camera;
            var index = _dimension.Matrix.ConvertBack(camera).ToIndex();
            if (updateMode.IsForced() || index != _cameraPosition) {
                _cameraPosition = index;
                _modelPositionChanged.OnNext(new PositionChangedArgs(index, updateMode));
            }
        }

        private CancellationTokenSource _cancelOnPositionChanged;
        private CancellationToken GetCancellationTokenOnPositionChanged() {
            // Cancelling before replacing keeps at most one live token of this kind, so an earlier
            // selection's handler sees its token cancelled once a newer one is requested.
            _cancelOnPositionChanged?.Cancel();
            _cancelOnPositionChanged = new CancellationTokenSource();
            return _cancelOnPositionChanged.Token;
        }

        private CancellationTokenSource _cancelOnShowDialog;
        private CancellationToken GetCancellationTokenOnShowDialog() {
            _cancelOnShowDialog?.Cancel();
            _cancelOnShowDialog = new CancellationTokenSource();
            return _cancelOnShowDialog.Token;
        }

        /// <summary>
        /// Both tokens are renewed on every call, so each new selection cancels the previous one's
        /// PositionChanged and OtherTapped tokens alike; the bundle tags each token with its
        /// reason.
        /// </summary>
        internal GeneratedCommon.Tasks.CancellationTokenBundle<FieldObjectSelection.CancelReason> GetCancellationToken() {
            var reasons = new[] {
                        new KeyValuePair<FieldObjectSelection.CancelReason, CancellationToken>(FieldObjectSelection.CancelReason.PositionChanged, GetCancellationTokenOnPositionChanged()),
                        new KeyValuePair<FieldObjectSelection.CancelReason, CancellationToken>(FieldObjectSelection.CancelReason.OtherTapped, GetCancellationTokenOnShowDialog())
                };
            return new GeneratedCommon.Tasks.CancellationTokenBundle<FieldObjectSelection.CancelReason>(reasons);
        }

        /// <summary>
        /// Cancels only the position token and clears the field, so further calls do nothing until
        /// the next GetCancellationToken.
        /// </summary>
        public void EnterPositionChanging() {
            if (_cancelOnPositionChanged is object) {
                _cancelOnPositionChanged.Cancel();
                _cancelOnPositionChanged = null;
            }
        }

        public void Dispose() {
            _cancelOnShowDialog?.Cancel();
            _cancelOnPositionChanged?.Cancel();
        }

        private Rhombus _rhombus;

        /// <summary>
        /// Finds the first edge the point is outside of and projects the point onto it, then snaps
        /// to a corner if the projection lands outside a neighbouring edge. Example with the
        /// rhombus above: (20, 5) is outside edge 0 (y = x/2) and projects to (18, 9), which is
        /// outside edge 3, so it snaps to vertex 3 at (10, 5). A point inside all four edges is
        /// returned as is.
        /// </summary>
        private Vector ClipPosition(Vector pos) {
            int edge;
            for(edge = 0; edge < 4; edge++)
                if(_rhombus.Edge(edge).Distance(pos) > 0)
                    break;
            if(edge >= 4) return pos;
            var edgeLine = _rhombus.Edge(edge);
            pos = edgeLine.ClipPerpendicular(pos);
            // When edge is 0, edge − 1 wraps to edge 3. Vertex(edge − 1) is the corner shared with
            // the previous edge, and Vertex(edge) is the corner shared with the next one.
            var vertLine = _rhombus.Edge(edge - 1);
            if(vertLine.Distance(pos) > 0) pos = _rhombus.Vertex(edge - 1);
            vertLine = _rhombus.Edge(edge + 1);
            if(vertLine.Distance(pos) > 0) pos = _rhombus.Vertex(edge);
            return pos;
        }
    }
}
