/*
 * Holds checklist item data and validates it. Validation collects every localized error message
 * instead of stopping at the first one. The only exception is a missing TypeCheck, which ends
 * validation early because the later rules depend on it.
 */
using PeldeLin.Common.Utils;
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    public class FdckChecklistItem
    {
        public int Id { get; set; }

        public int ChecklistVersionId { get; set; }

        public int Position { get; set; }

        public IdAndName TypeCheck { get; set; }
        
        public IdAndName TypeTarget { get; set; }

        public IdAndName Category { get; set; }

        public IdAndName Product { get; set; }

        public IdAndName Enclosure { get; set; }

        public List<string> ValidateAddQuickCheck()
        {
            List<string> errors = new List<string>();
            
            // A negative position is reported, but validation continues with the other rules.
            if (Position < 0)
            {
                errors.Add(I18n.Get("fdck.error.wrongPosition"));
            }

            if (TypeCheck == null)
            {
                errors.Add(I18n.Get("fdck.error.missingTypeCheck"));
                return errors;
            }

            // Check type 6 needs an Enclosure and skips the target rules. Every other type except
            // 20 needs a TypeTarget.
            if (TypeCheck.Id == 6 && Enclosure == null)
            {
                errors.Add(I18n.Get("fdck.error.noEnclosure"));
            }
            else if (TypeCheck.Id != 6)
            {
                if (TypeCheck.Id != 20 && TypeTarget == null)
                {
                    errors.Add(I18n.Get("fdck.error.missingTypeTarget"));
                }

                // Target id 0 needs a Product and target id 1 needs a Category. Check type 20 and
                // any other target id skip this rule. Example: TypeCheck 3, TypeTarget 1 and
                // Category null give missingProductCategory.
                if ((TypeCheck.Id != 20 && TypeTarget != null && TypeTarget.Id == 0 && Product == null) || ((TypeCheck.Id != 20 && TypeTarget != null && TypeTarget.Id == 1 && Category == null)))
                {
                    errors.Add(I18n.Get("fdck.error.missingProductCategory"));
                }
            }

            return errors;
        }
    }
}
