// Stands in for the suite's shared libraries that the module uses: CommonVariables,
// DllProductCodeGenerator, Communication.Commons.Defines, AppcationExceptions and Translator.
using System;
using System.Globalization;

namespace DllProductCodeGenerator
{
    /// <summary>The licence key type that the suite keeps in its environment; no key is made here.</summary>
    public class ProductCode
    {
    }
}

namespace CommonVariables
{
    /// <summary>The suite's process-wide settings: one instance, read and written by every module.</summary>
    public class EnvironmentVars
    {
        private static readonly EnvironmentVars instance = new EnvironmentVars();
        private static readonly CultureInfo culture = CultureInfo.GetCultureInfo("vi-VN");

        public DllProductCodeGenerator.ProductCode LicenseKey { get; set; }

        public static EnvironmentVars getEnvironmentVars()
        {
            return instance;
        }

        /// <summary>The culture the suite shows dates and numbers in.</summary>
        public static CultureInfo getCultureInfo()
        {
            return culture;
        }
    }
}

namespace Communication.Commons.Defines
{
    public static class FunctionCommon
    {
        public static string DateTimeToString(DateTime date)
        {
            return date.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>Formats a number written in the current culture with thousands grouped, e.g. 450000 as 450,000.</summary>
        public static void ModifyNumber(string number, ref string result)
        {
            decimal value;
            if (decimal.TryParse(number, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                result = value.ToString("#,##0.##", CultureInfo.CurrentCulture);
        }
    }
}

namespace AppcationExceptions
{
    /// <summary>An error that the suite's services report to the user in words.</summary>
    public class CommonException : Exception
    {
        public CommonException(string message) : base(message)
        {
        }
    }
}

namespace Translator
{
    public static class ExceptionTranslator
    {
        public static string Translate(AppcationExceptions.CommonException ex)
        {
            return ex.Message;
        }

        public static string UnknowException(Exception ex)
        {
            return "Có lỗi không xác định: " + ex.Message;
        }
    }
}
