/* Moist-air helpers shared by the three stand-in exchanger libraries (heatex32.c, gs.c,
   rotor_sys.c). The saturation polynomial and the humidity/density formulas are the same as
   in src/madam/selection/Thermodynamics.cs. Pressures in Pa, temperatures in deg C,
   humidity ratios x in kg water per kg dry air, enthalpies in J per kg dry air. */
#ifndef PSYCHROMETRICS_H
#define PSYCHROMETRICS_H

#include <math.h>

#define M_H2O 18.015340    /* molar mass of water, g/mol */
#define M_DRY 28.9644      /* molar mass of dry air, g/mol */
#define R_DRY 287.05       /* gas constant of dry air, J/(kg K) */
#define R_VAP 461.495      /* gas constant of water vapour, J/(kg K) */
#define T_KELVIN 273.15

#define CP_DRY 1006.0      /* heat capacity of dry air, J/(kg K) */
#define CP_VAP 1860.0      /* heat capacity of water vapour, J/(kg K) */
#define R_LAT 2501e3       /* latent heat of vaporisation at 0 deg C, J/kg */

/* Saturation pressure in Pa: the lower of the ice and water polynomials (hPa) times 100.
   The C# throws below -50 deg C; here the argument is clamped to -50 instead. */
static inline double h2opsat(double t)
{
    if (t < -50.0) t = -50.0;
    double ice = 6.10779996100e0 + t * (4.436518521e-1 + t * (1.428945805e-2 + t * (2.650648471e-4
               + t * (3.031240396e-6 + t * (2.034080948e-8 + 6.136820929e-11 * t)))));
    double wat = 6.10917795600e0 + t * (5.03469897e-1 + t * (1.886013408e-2 + t * (4.176223716e-4
               + t * (5.82472028e-6 + t * (4.838803174e-8 + 1.838826904e-10 * t)))));
    return fmin(ice, wat) * 100.0;
}

/* Relative humidity (fraction) to humidity ratio, as RelativeToAbsoluteHumidity. */
static inline double rel_to_abs(double t, double p, double rh)
{
    double xw = h2opsat(t) * rh / p;                      /* vapour mole fraction */
    if (xw > 0.999) xw = 0.999;                           /* guard near boiling */
    double w = xw * M_H2O / (xw * M_H2O + (1.0 - xw) * M_DRY); /* vapour mass fraction */
    return w / (1.0 - w);
}

/* Humidity ratio to relative humidity (fraction), as AbsoluteToRelativeHumidity. */
static inline double abs_to_rel(double t, double p, double x)
{
    if (x <= 0.0) return 0.0;
    double w = x / (1.0 + x);
    double xw = M_DRY / (M_DRY - M_H2O * (1.0 - 1.0 / w));
    return xw * p / h2opsat(t);
}

/* Moist air density in kg/m3 from relative humidity (fraction), as MoistAirDensity. */
static inline double moist_air_density(double t, double p, double rh)
{
    double pw = h2opsat(t) * rh;
    return (p - pw) / (R_DRY * (t + T_KELVIN)) + pw / (R_VAP * (t + T_KELVIN));
}

/* Moist air density from the humidity ratio instead of the relative humidity. */
static inline double density_x(double t, double p, double x)
{
    return moist_air_density(t, p, abs_to_rel(t, p, x));
}

/* Humidity ratio at saturation. */
static inline double x_sat(double t, double p)
{
    return rel_to_abs(t, p, 1.0);
}

/* Enthalpy of moist air per kg dry air, and its inverse for the temperature. */
static inline double enthalpy(double t, double x)
{
    return CP_DRY * t + x * (R_LAT + CP_VAP * t);
}

static inline double temp_from_h(double h, double x)
{
    return (h - R_LAT * x) / (CP_DRY + CP_VAP * x);
}

/* Dew point by bisection on the saturation curve, limited to -50..99 deg C. */
static inline double dew_point(double x, double p)
{
    double lo = -50.0, hi = 99.0;
    if (x <= x_sat(lo, p)) return lo;
    for (int i = 0; i < 60; i++) {
        double m = 0.5 * (lo + hi);
        if (x_sat(m, p) > x) hi = m; else lo = m;
    }
    return 0.5 * (lo + hi);
}

/* Brings supersaturated air back to the saturation line at constant enthalpy (the latent
   heat of the water that drops out warms the air). Updates *t and *x and returns the
   water removed per kg dry air; returns 0 when the air is not supersaturated. */
static inline double saturate(double *t, double *x, double p)
{
    if (*x <= x_sat(*t, p)) return 0.0;
    double h = enthalpy(*t, *x), lo = *t, hi = temp_from_h(h, 0.0);
    for (int i = 0; i < 60; i++) {
        double m = 0.5 * (lo + hi);
        if (enthalpy(m, x_sat(m, p)) > h) hi = m; else lo = m;
    }
    double x0 = *x;
    *t = 0.5 * (lo + hi);
    *x = fmin(x0, x_sat(*t, p));
    return x0 - *x;
}

/* Heat conductivity (W/(m K)) and dynamic viscosity (Pa s) of air, linear fits for -50..60. */
static inline double air_k(double t)  { return 0.0243 + 7.5e-5 * t; }
static inline double air_mu(double t) { return 1.72e-5 + 4.8e-8 * t; }

#endif
