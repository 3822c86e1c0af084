using System;

namespace DalneZa
{
    /// <summary>
    /// Describes a field using a reference to business layer entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.ReturnValue)]
    public class ParameterDescription : Attribute
    {
        /// <summary>
        /// Creates a parameter desctiption attribute without an actual description.
        /// </summary>
        public ParameterDescription() : this("", "") { }

        /// <summary>
        /// Creates a ParameterDescription using a reference to an entity of business logic layer.
        /// </summary>
        /// <param name="description">An entity of the bizz layer that describes the paratemer.</param>
        public ParameterDescription(string description): this(description, "") { }

        /// <summary>
        /// Creates a parameter description with units used.
        /// </summary>
        /// <param name="description">An entity of the bizz layer that describes the parameter.</param>
        /// <param name="unit">An entity of the bizz layer that describes the unit of the parameter.</param>
        public ParameterDescription(string description, string unit)
        {
            // Every other constructor ends here. The parameterless one passes two empty strings
            // and the one-argument one passes an empty unit, so these fields hold null only if a
            // caller passes null explicitly.
            Description = description;
            Unit = unit;
        }

        /// <summary>
        /// Contains a reference to a business class describing the parameter.
        /// </summary>
        public string Description;
        /// <summary>
        /// Contains a reference to a business class describing the unit of the parameter.
        /// </summary>
        public string Unit;
    }
}
