/*
 * Seven structs with one identical layout of four public doubles (Viscosity, flowrate, head and
 * power), one struct per viscosity-correction model name. None holds any logic. Since they are
 * separate types, moving values from one to another takes a field-by-field copy.
 */
using System.Reactive.Linq;
using System.Security.Cryptography;

namespace PipesimCSLink
{
    /// <summary>
    /// Being a struct, it is copied in full on each assignment or argument pass.
    /// </summary>
    public struct ViscosityUSQC
    {
        /// <summary>
        /// A default instance holds 0.0 in every field, because nothing here initialises them.
        /// </summary>
        public double Viscosity;

        public double flowrate;

        public double head;

        public double power;
    }

    public struct ViscosityNovi
    {
        public double Viscosity;

        public double flowrate;

        public double head;

        public double power;
    }

    public struct ViscosityExponential
    {
        public double Viscosity;

        public double flowrate;

        public double head;

        public double power;
    }

    public struct ViscosityLowViscosity
    {
        public double Viscosity;

        public double flowrate;

        public double head;

        public double power;
    }

    public struct ViscosityLudwig
    {
        public double Viscosity;

        public double flowrate;

        public double head;

        public double power;
    }

    public struct ViscosityHBP
    {
        public double Viscosity;

        public double flowrate;

        public double head;

        public double power;
    }

    public struct ViscosityArnold
    {
        public double Viscosity;

        public double flowrate;

        public double head;

        public double power;
    }
}
