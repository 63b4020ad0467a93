/*
 * Sorts AIS target rows for a WPF DataGrid column through the non-generic IComparer. The
 * constructor picks one comparison delegate by matching the column header text against localised
 * header strings. Each delegate compares one AisTargetInfo field and multiplies the result by the
 * direction set through SetDirection. Nullable fields go through helpers that replace null with a
 * fixed substitute, so the end where missing values land depends on the field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.ComponentModel;
using WELNEVEL.NAVIS.Commons;
using WELNEVEL.SystemEx.Localization;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class AisComparer : System.Collections.IComparer
    {
        public delegate int TwoArgDelegate(AisTargetInfo arg1, AisTargetInfo arg2);
        /// <summary>
        /// Stays 0 until SetDirection is called, and since every delegate multiplies by it, all
        /// rows compare equal before then.
        /// </summary>
        private int _dir; // 1 means ascending, -1 means descending
        private TwoArgDelegate myCompare;
        /// <summary>
        /// False when the header matched none of the known columns; the comparer then treats every
        /// pair of rows as equal.
        /// </summary>
        public bool IsAvailable { get; private set; }

        public AisComparer(DataGridColumn column)
        {
            IsAvailable = true;
            // The explicit cast throws if Header is a non-string object; a null header matches
            // nothing and falls to the last branch.
            string hdrTxt = (string)column.Header;
            if (hdrTxt == ATranslator<TH>.Localise("mmsi_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    // integer, can't be null
                    return a.MmsiNbr.CompareTo(b.MmsiNbr) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("vessel_name_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableString(a.Name, b.Name)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("cpa_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    // A missing CPA sorts as int.MaxValue, after every known value in ascending
                    // order, whereas missing distance, heading and the double fields below sort as
                    // 0.
                    return (CompareNullableInt(a.Cpa, b.Cpa, int.MaxValue)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("tcpa_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    // A missing TCPA becomes TimeSpan.MinValue, so those rows come first in
                    // ascending order.
                    return (CompareNullableTimeSpan(a.Tcpa, b.Tcpa)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("distance_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableInt(a.Distance, b.Distance, 0)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("bearing_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableDbl(a.Bearing, b.Bearing, 0)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("sog_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableDbl(a.Sog, b.Sog, 0)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("cog_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableDbl(a.Cog, b.Cog, 0)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("rot_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableDbl(a.Rot, b.Rot, 0)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("heading_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableInt(a.Heading, b.Heading, 0)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("lat_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableDbl(a.Lat, b.Lat, 0)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("lon_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableDbl(a.Lon, b.Lon, 0)) * _dir;
                };
            }
            else if (hdrTxt == ATranslator<TH>.Localise("destination_header"))
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return (CompareNullableString(a.Destination, b.Destination)) * _dir;
                };
            }
            else
            {
                myCompare = delegate(AisTargetInfo a, AisTargetInfo b)
                {
                    return 0;
                };
                IsAvailable = false;
            }
        }

        /// <summary>
        /// Ascending maps to 1; any other value, including descending, maps to −1.
        /// </summary>
        public void SetDirection(ListSortDirection direction)
        {
            _dir = (direction == ListSortDirection.Ascending) ? 1 : -1;
        }

        /// <summary>
        /// Example: Cpa null against 500 with nullValue int.MaxValue compares int.MaxValue to 500,
        /// which is positive, so the null row follows.
        /// </summary>
        private int CompareNullableInt(int? i1, int? i2, int nullValue)
        {
            int i1v = (i1 != null) ? i1.Value : nullValue;
            int i2v = (i2 != null) ? i2.Value : nullValue;
            return i1v.CompareTo(i2v);
        }
        /// <summary>
        /// double.CompareTo orders NaN below every number, so NaN values sort even before nulls
        /// replaced by 0.
        /// </summary>
        private int CompareNullableDbl(double? d1, double? d2, double nullValue)
        {
            double d1v = (d1 != null) ? d1.Value : nullValue;
            double d2v = (d2 != null) ? d2.Value : nullValue;
            return d1v.CompareTo(d2v);
        }
        /// <summary>
        /// Null and empty both become the empty string, so they tie and sort before any non-empty
        /// text; string.CompareTo uses the current culture.
        /// </summary>
        private int CompareNullableString(string s1, string s2)
        {
            string s1v = (string.IsNullOrEmpty(s1)) ? string.Empty : s1;
            string s2v = (string.IsNullOrEmpty(s2)) ? string.Empty : s2;
            return s1v.CompareTo(s2v);
        }

        private int CompareNullableTimeSpan(TimeSpan? t1, TimeSpan? t2)
        {
            TimeSpan d1v = (t1 != null) ? t1.Value : TimeSpan.MinValue;
            TimeSpan d2v = (t2 != null) ? t2.Value : TimeSpan.MinValue;
            return d1v.CompareTo(d2v);
        }

        /// <summary>
        /// Both arguments must be AisTargetInfo instances, because the casts throw otherwise.
        /// </summary>
        int System.Collections.IComparer.Compare(object X, object Y)
        {
            return myCompare((AisTargetInfo)X, (AisTargetInfo)Y);
        }
    }
}
