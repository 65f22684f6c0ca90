/*
 * Defines a fixed set of DFE configurations, each pairing an external control type with a vendor.
 * Four shared instances are built as static fields, gathered in a lookup list and exposed through
 * static properties. GetDfeModel scans that list to turn a type/vendor pair back into its shared
 * instance. Equality and hashing compare the pair instead of the reference.
 */
using Com.Ralvirix.Obdavia.Model.Enums;
using System;
using System.Collections.Generic;

namespace Com.Ralvirix.Obdavia.Machine
{
    public class DfeModel
    {
        /// <summary>
        ///   <para>外部デバイスコントロールタイプ</para>
        /// </summary>
        public ExternalControlType ExternalType { get; private set; }

        /// <summary>
        ///   <para>ベンダー</para>
        /// </summary>
        public DfeVendor Vendor { get; private set; }

        #region コンストラクタ
        /// <summary>
        /// Private, so only the static instances declared below exist; both properties are set once
        /// here and not changed later.
        /// </summary>
        private DfeModel(ExternalControlType externalType, DfeVendor vendor)
        {
            this.ExternalType = externalType;
            this.Vendor = vendor;
        }
        public static DfeModel GetDfeModel(ExternalControlType externalType, DfeVendor vendor)
        {
            // Linear scan of the four entries; for example, (Fiery, EFI) matches the third entry
            // and returns the shared Fiery instance.
            foreach(DfeModel model in _allList)
            {
                if(model.ExternalType == externalType && model.Vendor == vendor)
                {
                    return model;
                }
            }
            // Unlisted pairs, such as (Fiery, HDM), end here instead of returning null.
            throw new ArgumentException(string.Format("DfeModel not defined [externalType={0}, vendor={1}]", externalType, vendor));
        }
        private static readonly DfeModel _totalFlow = new DfeModel(ExternalControlType.Kurofune, DfeVendor.Ralvirix);

        private static readonly DfeModel _prinectDfe = new DfeModel(ExternalControlType.Kurofune, DfeVendor.HDM);

        private static readonly DfeModel _fieryDfe = new DfeModel(ExternalControlType.Fiery, DfeVendor.EFI);

        private static readonly DfeModel _none = new DfeModel(ExternalControlType.None, DfeVendor.None);

        /// <summary>
        /// Must stay below the four fields, because static initializers run in textual order and an
        /// earlier declaration would fill the list with nulls.
        /// </summary>
        private static readonly List<DfeModel> _allList = new List<DfeModel> { _totalFlow, _prinectDfe, _fieryDfe, _none };
        #endregion

        #region 外部アクセス

        public static DfeModel TotalFlow { get { return _totalFlow; } }

        /// <summary>
        ///   <para>Prinectサーバー</para>
        /// </summary>
        public static DfeModel Prinect { get { return _prinectDfe; } }

        /// <summary>
        ///   <para>Fiery</para>
        /// </summary>
        public static DfeModel Fiery { get { return _fieryDfe; } }

        /// <summary>
        ///   <para>DFEサーバー未使用</para>
        /// </summary>
        public static DfeModel None { get { return _none; } }

        #endregion

        #region equals, hashCode
        /// <summary>
        /// 等値チェック
        /// </summary>
        /// <param name="obj">比較対象</param>
        public override bool Equals(object obj)
        {
            DfeModel o = obj as DfeModel;
            if (o == null) return false;

            // Both components must match, so TotalFlow and Prinect share a control type but are
            // unequal.
            return this.ExternalType == o.ExternalType && this.Vendor == o.Vendor;
        }

        /// <summary>
        /// ハッシュコード取得
        /// </summary>
        public override int GetHashCode()
        {
            // Combines the same two components Equals compares, so equal models get equal hashes.
            return this.ExternalType.GetHashCode() ^ this.Vendor.GetHashCode();
        }

        /// <summary>
        /// == 演算子
        /// </summary>
        /// <param name="c1">比較対象1</param>
        /// <param name="c2">比較対象2</param>
        /// <returns>比較結果</returns>
        public static bool operator ==(DfeModel c1, DfeModel c2)
        {
            if (ReferenceEquals(c1, c2)) return true;

            // Casting to object avoids recursing into this operator; past the reference check, one
            // null side means unequal.
            if (((object)c1 == null) || ((object)c2 == null)) return false;

            return c1.Equals(c2);
        }

        /// <summary>
        /// != 演算子
        /// </summary>
        /// <param name="c1">比較対象1</param>
        /// <param name="c2">比較対象2</param>
        /// <returns>比較結果</returns>
        public static bool operator !=(DfeModel c1, DfeModel c2)
        {
            // Built on == so the two operators cannot disagree.
            return !(c1 == c2);
        }
        #endregion

    }
}
