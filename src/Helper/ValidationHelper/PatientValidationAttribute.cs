/*
 * Property validator whose bounds come from the attribute arguments. The text is parsed with the
 * invariant culture, so a dot is the decimal separator whatever the server culture is.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace Zalvirio.Clash.Application.Helper.ValidationHelper
{
    /// <summary>
    /// 生命体征校验: 空值通过; 数值须在 (min, max) 之内(不含边界); 其他文本不通过
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PatientValidationAttribute : ValidationAttribute
    {
        private readonly double _min;
        private readonly double _max;

        public PatientValidationAttribute(double min, double max)
        {
            _min = min;
            _max = max;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A value that is not a string becomes null here and so passes as empty.
            var text = value as string;
            if (string.IsNullOrWhiteSpace(text))
            {
                return ValidationResult.Success;
            }
            // Both bounds are exclusive. With 35 and 42, 36.5 passes, but 42 and 36,5 fail.
            if (double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var number) && number > _min && number < _max)
            {
                return ValidationResult.Success;
            }
            // The message names the property by its display name and states both bounds.
            return new ValidationResult($"{validationContext.DisplayName}的值须为{_min}到{_max}之间的数字");
        }
    }
}
