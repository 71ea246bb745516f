/*
 * Renders a year unit in German by copying all four era options onto a year phrase and then
 * calling Render.
 */
using System;
using SellaTo.Utils.Datetime.Calendar.Timescale.Moment;
using SellaTo.Utils.Formatters.Deu.Time;

namespace SellaTo.Utils.Formatters.Deu.Calendar
{
    public static class YearUnitDeuExt
    {
        public static string RenderDeu(this YearUnit yearUnit, IEraDesignatorOptionsDeu eraDesignatorOptions)
        {
            if (yearUnit == null) throw new ArgumentNullException(nameof(yearUnit));
            if (eraDesignatorOptions == null) throw new ArgumentNullException(nameof(eraDesignatorOptions));
            // The With calls set independent properties, so their order does not matter, but
            // dropping one leaves the phrase default for that option.
            return yearUnit.ToYearPhraseDeu()
                .WithEraDesignationSystem(eraDesignatorOptions.EraDesignationSystem)
                .WithEraDesignatorWhitespace(eraDesignatorOptions.EraDesignatorWhitespace)
                .WithEraSeparator(eraDesignatorOptions.EraSeparator)
                .WithEraDesignatorLimit(eraDesignatorOptions.EraDesignatorLimit)
                .Render();
        }
    }
}
