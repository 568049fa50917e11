using System;

namespace WelneLio
{
    /// <summary>
    /// 角度情報を生成するテクニカル構造体。
    /// </summary>
    public struct Angle
    {
        /// <summary>
        /// Radians, with up (+Y) as zero and counterclockwise positive. FromVector uses Atan2(-x,
        /// y), so (-1, 0) gives pi/2, and DirectionVector (-sin, cos) maps that back to (-1, 0). A
        /// zero vector gives 0, which points up.
        /// </summary>
        private readonly float _radian;

        /// <summary>
        /// No wrapping is applied, so 3pi and pi stay distinct values.
        /// </summary>
        private Angle(float radian) => _radian = radian;

        /// <summary>
        /// 度数法の角度を, ラジアンに変換する
        /// </summary>
        /// <returns></returns>
        public static float ToRadian(float degree) => (float)(degree * Math.PI / 180.0);

        /// <summary>
        /// ラジアンを, 度数法の角度に変換する
        /// </summary>
        /// <returns></returns>
        public static float ToDegree(float radian) => (float)(radian * 180f / Math.PI);

        /// <summary>
        /// Y軸が北(上)で左回りにラジアンを取る場合の, 標準的なTan^-1の実装。
        /// </summary>
        /// <returns>左回りにラジアンを取る場合の, Tan^-1出力</returns>
        static float CounterclockwiseRadianFromUp(float x, float y) => (float)Math.Atan2(-x, y);

        /// <summary>
        /// ラジアンで角度を指定する。
        /// </summary>
        public static Angle FromRadian(float radian) => new Angle(radian);

        /// <summary>
        /// 度数方で角度を指定する。
        /// </summary>
        public static Angle FromDegree(float degree) => new Angle(ToRadian(degree));

        /// <summary>
        /// ベクトルから角度を取得する
        /// </summary>
        /// <param name="v">x, yプロパティを持つ何らかのベクトル型</param>
        public static Angle FromVector(Vector v) => new Angle(CounterclockwiseRadianFromUp(v.X, v.Y));

        /// <summary>
        /// ベクトルから角度を取得する
        /// </summary>
        public static Angle FromVector(float x, float y) => new Angle(CounterclockwiseRadianFromUp(x, y));

        /// <summary>
        /// ラジアンによる値
        /// </summary>
        public float Radian => _radian;

        /// <summary>
        /// 度数法の角度
        /// </summary>
        public float Degree => ToDegree(_radian);

        /// <summary>
        /// 北(上)を0度とし, 反時計回りに(左回りに)角度を取る, 角度方向の単位ベクトル
        /// </summary>
        public Vector DirectionVector => new Vector(-(float)Math.Sin(_radian), (float)Math.Cos(_radian));
    }
}
