using core.db;

namespace DalneZa.structures
{
    /// <summary>
    /// The export attribute turns a value name such as R134A into REFRIGERANT_R134A; camel-case
    /// names like SomeName gain an underscore before the next capital.
    /// </summary>
    [ExportW32(Data = "<format type=\"enum\" pattern=\"REFRIGERANT_{value}\" case=\"upper\"><value match=\"([a-z])([A-Z][a-z]*)\" replace=\"$1_$2\"/></format>")]
    public enum Refrigerant
    {
        /// <summary>
        /// Ammonia (R717)
        /// </summary>
        Ammonia=7,
        /// <summary>
        /// Propane (aka R290)
        /// </summary>
        Propane=8,
        /// <summary>
        /// Propylene (aka R1270)
        /// </summary>
        Propylene=9,
        /// <summary>
        /// R-124 (aka HCFC-124)
        /// </summary>
        R124=16,
        /// <summary>
        /// R-125 (aka HFC-125)
        /// </summary>
        R125=17,
        /// <summary>
        /// R-134a (aka HFC-134a)
        /// </summary>
        R134A=19,
        /// <summary>
        /// R-22 (aka HCFC-22)
        /// </summary>
        R22=20,
        /// <summary>
        /// R-227ea (aka HFC-227ea)
        /// </summary>
        R227EA=21,
        /// <summary>
        /// R-23 (aka HFC-23)
        /// </summary>
        R23=22,
        /// <summary>
        /// R-401A (aka HCFC-22 / HFC-152a / HCFC-124)
        /// </summary>
        R401A=23,
        /// <summary>
        /// R-402A (aka HFC-125 / HFC-290 / HCFC-22)
        /// </summary>
        R402A=25,
        /// <summary>
        /// R-404A (aka HFC-125 / HFC-143a / HFC-134a)
        /// </summary>
        R404A=28,
        /// <summary>
        /// R-407A (aka HFC-32 / HFC-125 / HFC-134a)
        /// </summary>
        R407A=29,
        /// <summary>
        /// R-407C (aka HFC-32 / HFC-125 / HFC-134a)
        /// </summary>
        R407C=30,
        /// <summary>
        /// R-408A (aka HFC-125 / HFC-143a / HCFC-22)
        /// </summary>
        R408A=31,
        /// <summary>
        /// R-409A (aka HCFC-22 / HCFC-124 / HCFC-142b)
        /// </summary>
        R409A=32,
        /// <summary>
        /// R-410A (HFC-32/HFC-125)
        /// </summary>
        R410A=34,
        /// <summary>
        /// R-410B (HFC-32/HFC-125)
        /// </summary>
        R410B=35,
        /// <summary>
        /// R-417A (aka HFC-125 / HFC-134a / HCFC123)
        /// </summary>
        R417A=41,
        /// <summary>
        /// R-422A (aka HFC-125 / HFC-134a / HFC-600A)
        /// </summary>
        R422A=44,
        /// <summary>
        /// R-422D (aka HFC-125 / HFC-134a / HFC600A / HFC601A)
        /// </summary>
        R422D=47,
        /// <summary>
        /// R-502 (aka HCFC-22 / CFC-115)
        /// </summary>
        R502=53,
        /// <summary>
        /// R-507A (aka HFC-125 / HFC-143a)
        /// </summary>
        R507A=56,
        /// <summary>
        /// R-245FA (HFC-245fa)
        /// </summary>
        R245fa = 60
    };
}
