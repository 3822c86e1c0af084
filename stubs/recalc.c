/*
 * Stand-in for recalc.dll, the licensed coil simulation library that RoenEstCoilCalculator loads
 * through RoenEstFailSafeInvoker (src/madam/selection/component/waterCoil). Its RECALC entry takes
 * the RE structure, whose PASSWORD is the licence password. No key is made for it: this stand-in
 * refuses every password, reporting it in AUXILIARY as the library reports its errors, and
 * calculates nothing. Built as a shared library under the name recalc.dll.
 */
#include <stdint.h>

/* Error the library gives for a refused licence password. */
#define PASSWORD_REFUSED 100

/* RoenEstCoilCalculator.RE as the marshaller lays it out: the C# fields in their order, strings as
 * char pointers. */
typedef struct
{
	int32_t IN_COIL;
	int32_t IN_GEOMETRY;
	int32_t IN_ROWSMAT;
	int32_t IN_FINSPACING;
	double IN_FINSPACINGFREE;
	int32_t IN_FINMAT;
	int32_t IN_FINOPTION;
	int32_t IN_FLUID_TYPE;
	double IN_FLUID_TYPE_TEC_;
	int32_t IN_HEADERMAT_DE_;
	int32_t IN_HEADERTYPE_DC_;
	int32_t IN_TYPEOFCIRCUITS;
	double IN_FREETUBES;
	int32_t IN_FLUID_MAXPRESSUREWORK;
	double IN_AIR_MAXPRESSUREDROP;
	double IN_SEALEVEL;
	double IN_FOULINGFACTOR;
	double IN_SAFETYFACTOR;
	double IN_AIR_FLOWRATE;
	double IN_AIR_VELOCITY;
	double IN_AIR_INLETTEMP;
	double IN_AIR_HUMIDITYIN;
	double IN_AIR_OUTLETTEMP;
	double IN_FLUID_INLETTEMP_TS_;
	double IN_FLUID_OUTLETTEMP_TS_;
	double IN_FLUID_FLOWRATE_TC_;
	double IN_NOMINALCAPACITY;
	double IN_LENGHT;
	double IN_HEIGHT;
	double IN_NUMBEROFROWS;
	double IN_NUMBEROFCIRCUITS;
	int32_t IN_HEADERCONF;
	double OUT_AIR_FLOWRATE;
	double OUT_AIR_VELOCITY;
	double OUT_AIR_INLETTEMP;
	double OUT_AIR_HUMIDITYIN;
	double OUT_AIR_OUTLETTEMP;
	double OUT_AIR_HUMIDITYOUT;
	double OUT_AIR_PRESSUREDROP;
	double OUT_SHF;
	double OUT_AIR_CONDENSEDWATER;
	double OUT_FLUID_INLETTEMP_TS;
	double OUT_FLUID_OUTLETTEMP_TS;
	double OUT_FLUID_FLOWRATE;
	double OUT_FLUID_VELOCITY_TEC_;
	double OUT_FLUID_PRESSUREDROP;
	double OUT_NOMINALCAPACITY;
	double OUT_MAXCAPACITY;
	double OUT_LENGHT;
	double OUT_HEIGHT;
	double OUT_NUMBEROFROWS;
	double OUT_NUMBEROFCIRCUITS;
	double OUT_INTSURFACE;
	double OUT_EXTSURFACE;
	double OUT_VOLUME;
	double OUT_WEIGHT;
	double OUT_AIR_PRESSURE;
	double OUT_FLUID_HEADERPRESSUREDROP;
	double OUT_AIR_FLOWRATEKGS;
	double OUT_FLUID_FLOWRATEKGS;
	double OUT_AIR_INLETWATER;
	double OUT_AIR_OUTLETWATER;
	double OUT_FLUID_INLETVAPORFRACTION;
	char *OUT_CODE;
	char *OUT_FLUID;
	double OUT_FLUID_PRESSURETEC;
	double AUXILIARY;
	char *PASSWORD;
	double AIR__STD;
	char *FLUID__NAME;
	double FLUID__SPECHEAD;
	double FLUID__SPECWEIGHT;
	double FLUID__VISCOSITY;
	double FLUID__CONDUCTIVITY;
} RE;

int RECALC(RE *re)
{
	re->AUXILIARY = PASSWORD_REFUSED;
	return 0;
}
