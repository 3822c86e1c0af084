/* Stand-in for HEATEX32.DLL (GET_CALCULATION), the plate heat exchanger library that
   src/madam/selection/component/heatExchanger/Heatex.cs calls; written from what that caller
   passes and reads. Model: cross-flow plate pack, both streams unmixed, effectiveness-NTU with
   laminar channel heat transfer, energy balance with moist-air heat capacity, condensation on
   the stream that is cooled, laminar pressure drop. Build:
   gcc -shared -fPIC -O2 -o libHEATEX32.DLL.so heatex32.c -lm */
#include <stdint.h>
#include <stddef.h>
#include "psychrometrics.h"

/* Plate types: square plates of edge len stacked across the exchanger width, gap between plates.
   Each stream uses every second channel. */
typedef struct { const char *name; double gap, len; } plate_t;
static const plate_t PLATES[] = {
    { "RX", 2.15e-3, 0.46 },  /* standard */
    { "RS", 2.6e-3, 0.48 },   /* wide gap: low pressure drop, lower efficiency */
    { "RV", 1.65e-3, 0.42 },  /* narrow gap: high efficiency, higher pressure drop */
};

#define FOIL   0.15e-3  /* plate thickness, m */
#define ASPECT 2.5      /* channel width between spacers / gap */
#define NU     3.8      /* laminar Nusselt number of such a channel */
#define FRE    66.0     /* laminar Darcy friction factor times Re of such a channel */
#define VFACE_MAX 6.0   /* highest face velocity accepted, m/s */

/* Finds the plate type, case-insensitive; NULL when unknown. */
static const plate_t *find_plate(const char *s)
{
    if (s == NULL) return NULL;
    for (size_t i = 0; i < sizeof PLATES / sizeof PLATES[0]; i++) {
        const char *n = PLATES[i].name;
        if ((s[0] | 32) == (n[0] | 32) && (s[1] | 32) == (n[1] | 32) && s[2] == '\0')
            return &PLATES[i];
    }
    return NULL;
}

/* Effectiveness of a cross-flow exchanger with both streams unmixed (textbook correlation). */
static double eps_cross(double ntu, double cr)
{
    if (ntu <= 0.0) return 0.0;
    if (cr < 1e-9) return 1.0 - exp(-ntu);
    return 1.0 - exp(pow(ntu, 0.22) / cr * (exp(-cr * pow(ntu, 0.78)) - 1.0));
}

/* Heat flow (W) from the stream with the warmer inlet (h) to the other one (c), dry air flows
   in kg/s. The warm stream may condense: its outlet moisture is min(inlet, saturation), and
   the latent heat enters through its effective capacity m*dh/dt. Bisection on the warm outlet
   temperature until enthalpy drop and effectiveness-NTU agree. */
static double plate_heat(double mh, double th, double xh, double mc, double tc, double xc,
                         double ua, double p, double *th_out, double *xh_out)
{
    double cc = mc * (CP_DRY + CP_VAP * xc), hin = enthalpy(th, xh), lo = tc, hi = th, t = th, x = xh;
    if (th - tc < 1e-9) { *th_out = th; *xh_out = xh; return 0.0; }
    for (int i = 0; i < 60; i++) {
        t = 0.5 * (lo + hi);
        x = fmin(xh, x_sat(t, p));
        double dh = mh * (hin - enthalpy(t, x));          /* heat the warm stream gives */
        double ch = dh / (th - t);                        /* its effective capacity */
        double cmin = fmin(ch, cc), cmax = fmax(ch, cc);
        double q = eps_cross(ua / cmin, cmin / cmax) * cmin * (th - tc);
        if (dh > q) lo = t; else hi = t;
    }
    *th_out = t;
    *xh_out = x;
    return mh * (hin - enthalpy(t, x));
}

void GET_CALCULATION(uint8_t *b1, uint8_t *b2, double *in, const char *type,
                     uint8_t *b3, uint8_t *b4, double *out)
{
    (void)b1; (void)b2; (void)b3; (void)b4;
    for (int i = 0; i <= 50; i++) out[i] = 0.0;

    double mw = in[1], tw = in[3], xw = in[4];          /* warm (extract) side, moist kg/s */
    double mc = in[5], tc = in[7], xc = in[8];          /* cold (fresh) side */
    double width = in[9], steps = in[10], p = in[13];
    const plate_t *g = find_plate(type);

    if (!(p > 0.0))                 { out[0] = 1009; return; }
    if (g == NULL || !(width > 0.0)) { out[0] = 1000; return; }
    if (!(mw > 0.0))                { out[0] = 1001; return; }
    if (!(mc > 0.0))                { out[0] = 1004; return; }
    if (!(xw >= 0.0 && xw <= 0.05)) { out[0] = 1007; return; }
    if (!(xc >= 0.0 && xc <= 0.05)) { out[0] = 1008; return; }

    /* Face area seen by each stream and its face velocity at inlet conditions. */
    double face = width * g->len;
    double vfw = mw / density_x(tw, p, xw) / face, vfc = mc / density_x(tc, p, xc) / face;
    if (vfw > VFACE_MAX) { out[0] = 1002; return; }
    if (vfc > VFACE_MAX) { out[0] = 1005; return; }

    /* Steps are identical packs in series: area and pressure drop scale with them. */
    steps = steps >= 1.0 ? floor(steps + 0.5) : 1.0;
    double pitch = g->gap + FOIL, nplates = width / pitch;
    double dh = 2.0 * ASPECT * g->gap / (1.0 + ASPECT);             /* hydraulic diameter */
    double area = nplates * g->len * g->len * steps;                 /* plate area */
    double alpha = NU * air_k(0.5 * (tw + tc)) / dh;                 /* same on both sides */
    double ua = area / (1.0 / alpha + 1.0 / alpha);

    /* Dry air flows and the exchange, solved from the side with the warmer inlet. */
    double mdw = mw / (1.0 + xw), mdc = mc / (1.0 + xc);
    double tw2 = tw, xw2 = xw, tc2 = tc, xc2 = xc, q;
    if (tw >= tc) {
        q = plate_heat(mdw, tw, xw, mdc, tc, xc, ua, p, &tw2, &xw2);
        tc2 = tc + q / (mdc * (CP_DRY + CP_VAP * xc));
    } else {
        q = -plate_heat(mdc, tc, xc, mdw, tw, xw, ua, p, &tc2, &xc2);
        tw2 = tw - q / (mdw * (CP_DRY + CP_VAP * xw));
    }
    tw2 = fmax(tw2, -50.0);
    tc2 = fmax(tc2, -50.0);
    double condw = mdw * (xw - xw2), condc = mdc * (xc - xc2);   /* kg/s */

    /* Channel velocity and laminar pressure drop at the mean temperature of each stream. */
    double aff = 0.5 * nplates * g->gap * g->len;                   /* free flow area per side */
    double tmw = 0.5 * (tw + tw2), tmc = 0.5 * (tc + tc2);
    double uw = mw / density_x(tmw, p, xw) / aff, uc = mc / density_x(tmc, p, xc) / aff;
    double dpw = 0.5 * FRE * air_mu(tmw) * g->len * uw / (dh * dh) * steps;
    double dpc = 0.5 * FRE * air_mu(tmc) * g->len * uc / (dh * dh) * steps;

    /* Temperature efficiencies; with equal inlets the dry effectiveness stands in. */
    double cw = mdw * (CP_DRY + CP_VAP * xw), cc = mdc * (CP_DRY + CP_VAP * xc);
    double cmin = fmin(cw, cc), eps = eps_cross(ua / cmin, cmin / fmax(cw, cc));
    double dt = tw - tc, effw = eps * cmin / cw, effc = eps * cmin / cc;
    if (fabs(dt) > 1e-9) { effw = (tw - tw2) / dt; effc = (tc2 - tc) / dt; }

    out[21] = mw - condw;
    out[22] = dpw;
    out[23] = tw2;
    out[24] = xw2;
    out[25] = mc - condc;
    out[26] = dpc;
    out[27] = tc2;
    out[28] = xc2;
    out[29] = mdw * (enthalpy(tw, xw) - enthalpy(tw2, xw2));  /* given by the warm side */
    out[30] = cc * (tc2 - tc);                                 /* taken by the cold side */
    out[31] = (condw + condc) * 1000.0;                        /* g/s */
    out[32] = effw;
    out[33] = effc;
    out[34] = dew_point(xw, p);
    out[37] = uw;
    out[38] = uc;
    out[39] = vfw;
    out[40] = vfc;
}
