// Replacement for the maker's property-grid library (torneTec.Visualization.PropertyGrid), which
// cannot be had: the LED cell interface and the grid attributes, holding what they are given.
using System;
using System.Drawing;

namespace torneTec.Visualization.PropertyGrid
{
    /// <summary>Alignment of a cell's content.</summary>
    public enum CellAlignment
    {
        /// <summary>The grid's default.</summary>
        Default
    }

    /// <summary>Position of a cell's text beside its image.</summary>
    public enum ImageTextRelation
    {
        /// <summary>The grid's default.</summary>
        Default
    }

    /// <summary>Value shown as LEDs in a grid cell.</summary>
    public interface ILedDisplay
    {
        /// <summary>Number of LEDs.</summary>
        int Count { get; }
        /// <summary>Alignment of the cell.</summary>
        CellAlignment CellAlignment { get; }
        /// <summary>Text beside the image.</summary>
        ImageTextRelation ImageTextRelation { get; }
        /// <summary>Colour of the LED at index.</summary>
        Color GetColor(int index);
        /// <summary>Text of the LED at index.</summary>
        string GetString(int index);
    }

    /// <summary>Plain stand-in for the host grid's LED cell, which draws an ILedDisplay value.</summary>
    public class OwnerDrawLedCell
    {
    }

    /// <summary>Cell type that draws the property.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OwnerDrawCellAttribute : Attribute
    {
        /// <summary>Creates the attribute.</summary>
        public OwnerDrawCellAttribute(Type CellType)
        {
            this.CellType = CellType;
        }

        /// <summary>Cell type.</summary>
        public Type CellType { get; private set; }
    }

    /// <summary>Position of the property in the grid.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SortOrderAttribute : Attribute
    {
        /// <summary>Creates the attribute.</summary>
        public SortOrderAttribute(int SortOrder)
        {
            this.SortOrder = SortOrder;
        }

        /// <summary>Position.</summary>
        public int SortOrder { get; private set; }
    }

    /// <summary>Help topic of the property.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HelpIDAttribute : Attribute
    {
        /// <summary>Creates the attribute.</summary>
        public HelpIDAttribute(int HelpID)
        {
            this.HelpID = HelpID;
        }

        /// <summary>Help topic.</summary>
        public int HelpID { get; private set; }
    }

    /// <summary>Property of the same object, and its value, on which the property can be edited.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DependencyInvokeBindingAttribute : Attribute
    {
        /// <summary>Creates the attribute.</summary>
        public DependencyInvokeBindingAttribute(string PropertyName, object Value)
        {
            this.PropertyName = PropertyName;
            this.Value = Value;
        }

        /// <summary>Name of the property.</summary>
        public string PropertyName { get; private set; }

        /// <summary>Value of the property.</summary>
        public object Value { get; private set; }
    }
}
