/*
 * Checks chat histories and generation, sampling and penalty settings before they are used, as
 * extension methods that return a ValidationResult instead of throwing. Each method walks its
 * fields in a fixed order and returns at the first failing check, wrapping an
 * InvalidInputException in ValidationResult.FromError; only when every check passes does it return
 * FromSuccess. In the sampling and penalty checks every field is optional: a null field is
 * skipped, so a config with all fields null passes. The three ValidateHistory overloads share one
 * shape but differ in which messages may be empty.
 */
using Torritix.ModelManagement.Framework.CapabilityContracts.TextToText;
using Torritix.ModelManagement.Framework.Exceptions;
using Torritix.ModelManagement.Framework.PluginUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using TextToTextChat = Torritix.ModelManagement.Framework.CapabilityContracts.TextToText.Chat;
using TextToTextWithToolsChat = Torritix.ModelManagement.Framework.CapabilityContracts.TextToTextWithTools.Chat;
using TextToTextWithToolsRole = Torritix.ModelManagement.Framework.CapabilityContracts.TextToTextWithTools.Role;
namespace Torritix.Model.Phi.Types
{
    public static class ValidationExtensions
    {
        /// <summary>
        /// Accepted values: Temperature 0 to 2 and TopP 0 to 1, both inclusive; TopK 1 to
        /// Constants.PhiVocabularySize inclusive; NumBeams and EndOfSequenceImportance at least 0;
        /// MaxNewTokens above 0. Because the first failure returns, Temperature 3 together with
        /// TopP 5 reports only the temperature error.
        /// </summary>
        public static ValidationResult ValidateGenerationParams(this GenerationParams config)
        {
            if (config.Temperature != null)
            {
                if (config.Temperature.Value < 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("Temperature must be greater or equal to 0."));
                }

                // The test is strict greater-than, so 2 itself passes and 2.01 fails.
                if (config.Temperature.Value > 2)
                {
                    return ValidationResult.FromError(new InvalidInputException("Temperature must be less or equal to 2."));
                }
            }

            if (config.TopP != null)
            {
                if (config.TopP.Value < 0 || config.TopP.Value > 1)
                {
                    return ValidationResult.FromError(new InvalidInputException("TopP must be between 0 and 1."));
                }
            }

            if (config.TopK != null)
            {
                if (config.TopK.Value < 1)
                {
                    return ValidationResult.FromError(new InvalidInputException("TopK must be greater or equal to 1."));
                }
                // A TopK equal to Constants.PhiVocabularySize passes, since only values strictly
                // above it fail.
                if (config.TopK.Value > Constants.PhiVocabularySize)
                {
                    return ValidationResult.FromError(new InvalidInputException($"TopK must be less than {Constants.PhiVocabularySize}"));
                }
            }

            // Zero beams is accepted here, unlike the Beams check in ValidateSamplingConfig, which
            // rejects 0.
            if (config.NumBeams < 0)
            {
                return ValidationResult.FromError(new InvalidInputException("NumBeams must be greater or equal to 0."));
            }

            // Only negative values fail; zero passes.
            if (config.EndOfSequenceImportance < 0)
            {
                return ValidationResult.FromError(new InvalidInputException("EndOfSequenceImportance must be a valid float."));
            }

            // An unset MaxNewTokens passes, while a set value of 0 fails.
            if (config.MaxNewTokens != null && config.MaxNewTokens <= 0)
            {
                return ValidationResult.FromError(new InvalidInputException("MaxNewTokens must be greater than 0."));
            }

            return ValidationResult.FromSuccess();
        }

        /// <summary>
        /// Accepts any message text, including empty text; it only requires a non-null, non-empty
        /// history whose every Role is a declared member of Role.
        /// </summary>
        public static ValidationResult ValidateHistory(this IEnumerable<TextToTextChat> history)
        {
            // Because this is an extension method, it can be called on a null reference, so a null
            // history reaches this test and yields an error instead of a NullReferenceException.
            if (history == null || !history.Any())
            {
                return ValidationResult.FromError(new InvalidInputException("History must be provided."));
            }

            // Enum.GetValues lists only declared members, so a Role cast from an integer that
            // matches no member is rejected below.
            var roles = Enum.GetValues<Role>();

            foreach (var entry in history)
            {
                if (!roles.Contains(entry.Role))
                {
                    return ValidationResult.FromError(new InvalidInputException("Invalid role in history."));
                }
            }

            return ValidationResult.FromSuccess();
        }

        /// <summary>
        /// Requires every message, whatever its role, to be non-null and non-empty, and each role
        /// to be a declared PhiRole; PhiRole.None is declared and therefore passes.
        /// </summary>
        public static ValidationResult ValidateHistory(this IEnumerable<Chat> history)
        {
            if (history == null || !history.Any())
            {
                return ValidationResult.FromError(new InvalidInputException("History must be provided."));
            }

            var roles = Enum.GetValues<PhiRole>();

            foreach (var entry in history)
            {
                // Message text is tested before role, so an entry that fails both reports the
                // empty-message error.
                if (string.IsNullOrEmpty(entry.Message))
                {
                    return ValidationResult.FromError(new InvalidInputException("Each message in history must be non-empty"));
                }
                if (!roles.Contains(entry.Role))
                {
                    return ValidationResult.FromError(new InvalidInputException("Invalid role in history."));
                }
            }

            return ValidationResult.FromSuccess();
        }

        /// <summary>
        /// Only User entries must carry text; entries with any other role may have a null or empty
        /// Message.
        /// </summary>
        public static ValidationResult ValidateHistory(this IEnumerable<TextToTextWithToolsChat> history)
        {
            if (history == null || !history.Any())
            {
                return ValidationResult.FromError(new InvalidInputException("History must be provided."));
            }

            var roles = Enum.GetValues<TextToTextWithToolsRole>();

            foreach (var entry in history)
            {
                // An entry with empty text and an undeclared role passes this test, because its
                // Role is not User, and then fails on the role check.
                if (string.IsNullOrEmpty(entry.Message) && entry.Role == TextToTextWithToolsRole.User)
                {
                    return ValidationResult.FromError(new InvalidInputException("Each user message in history must be non-empty"));
                }
                if (!roles.Contains(entry.Role))
                {
                    return ValidationResult.FromError(new InvalidInputException("Invalid role in history."));
                }
            }

            return ValidationResult.FromSuccess();
        }

        // Will validate config and return result of validation w/ whether instance is valid or not
        public static ValidationResult ValidateSamplingConfig(this SamplingConfig config)
        {
            // Accepted values: Temperature 0 to 2 and TopP 0 to 1, both inclusive; TopK 1 to
            // Constants.PhiVocabularySize inclusive. BeamGroups, Beams, MaxLength, MaxNewTokens,
            // MinNewTokens, NoRepeatNgramSize, NumReturnSequences and RandomSeed must be above 0
            // when set.
            if (config.Temperature != null)
            {
                if (config.Temperature.Value < 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("Temperature greater than or equal to 0."));
                }

                if (config.Temperature.Value > 2)
                {
                    return ValidationResult.FromError(new InvalidInputException("Temperature must be less or equal to 2."));
                }
            }

            if (config.TopP != null)
            {
                if (config.TopP.Value < 0 || config.TopP.Value > 1)
                {
                    return ValidationResult.FromError(new InvalidInputException("TopP must be between 0 and 1."));
                }
            }

            if (config.TopK != null)
            {
                if (config.TopK.Value < 1)
                {
                    return ValidationResult.FromError(new InvalidInputException("TopK must be greater than 1."));
                }
                // As in ValidateGenerationParams, a TopK equal to Constants.PhiVocabularySize
                // passes.
                if (config.TopK.Value > Constants.PhiVocabularySize)
                {
                    return ValidationResult.FromError(new InvalidInputException($"TopK must be less than {Constants.PhiVocabularySize}"));
                }
            }

            if (config.BeamGroups != null)
            {
                if (config.BeamGroups.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("BeamGroups must be greater than 0."));
                }
            }

            if (config.Beams != null)
            {
                if (config.Beams.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("Beams must be greater than 0."));
                }
            }

            if (config.StopCriteria != null)
            {
                // Rejects values cast from an integer outside StopCriteria's three members, Early,
                // Heuristic and Never.
                if (!Enum.GetValues<StopCriteria>().Contains(config.StopCriteria.Value))
                {
                    return ValidationResult.FromError(new InvalidInputException("Invalid StopCriteria value."));
                }
            }

            if (config.MaxLength != null)
            {
                if (config.MaxLength.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("MaxLength must be greater than 0."));
                }
            }

            if (config.MaxNewTokens != null)
            {
                if (config.MaxNewTokens.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("MaxNewTokens must be greater than 0."));
                }
            }

            // A minimum of 0 is rejected, so a config that sets no minimum must leave this field
            // null.
            if (config.MinNewTokens != null)
            {
                if (config.MinNewTokens.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("MinNewTokens must be greater than 0."));
                }
            }

            if (config.NoRepeatNgramSize != null)
            {
                if (config.NoRepeatNgramSize.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("NoRepeatNgramSize must be greater than 0."));
                }
            }

            if (config.NumReturnSequences != null)
            {
                if (config.NumReturnSequences.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("NumReturnSequences must be greater than 0."));
                }
            }

            if (config.StopSequences != null)
            {
                // Null and empty strings are rejected, but a single space passes because only
                // IsNullOrEmpty is tested; an empty list also passes.
                if (config.StopSequences.Any(seq => string.IsNullOrEmpty(seq)))
                {
                    return ValidationResult.FromError(new InvalidInputException("StopSequences must not contain empty strings."));
                }
            }

            if (config.StopTokens != null)
            {
                // Token id 0 is allowed and only negative ids fail; an empty list passes.
                if (config.StopTokens.Any(token => token < 0))
                {
                    return ValidationResult.FromError(new InvalidInputException("StopTokens must be greater or equal to 0."));
                }
            }

            if (config.RandomSeed != null)
            {
                // A seed of 0 is rejected, so any seed that is set must be at least 1.
                if (config.RandomSeed.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("RandomSeed must be greater than 0."));
                }
            }

            return ValidationResult.FromSuccess();
        }

        /// <summary>
        /// DiversityPenalty must be strictly above 0; FrequencyPenalty, LengthPenalty and
        /// PresencePenalty must lie between -2 and 2 inclusive; RepetitionPenalty must be at least
        /// 0. For example, a LengthPenalty of -2 passes and -2.5 fails.
        /// </summary>
        public static ValidationResult ValidatePenaltyConfig(this PenaltyConfig config)
        {
            if (config.DiversityPenalty != null)
            {
                // Unlike RepetitionPenalty, a DiversityPenalty of exactly 0 fails.
                if (config.DiversityPenalty.Value <= 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("DiversityPenalty must be greater than 0."));
                }
            }
            if (config.FrequencyPenalty != null)
            {
                // Both bounds are inclusive, so -2 and 2 pass while 2.1 fails.
                if (config.FrequencyPenalty.Value < -2 || config.FrequencyPenalty.Value > 2)
                {
                    return ValidationResult.FromError(new InvalidInputException("FrequencyPenalty must be between -2 and 2."));
                }
            }
            if (config.LengthPenalty != null)
            {
                if (config.LengthPenalty.Value < -2 || config.LengthPenalty.Value > 2)
                {
                    return ValidationResult.FromError(new InvalidInputException("LengthPenalty must be between -2 and 2."));
                }
            }
            if (config.PresencePenalty != null)
            {
                if (config.PresencePenalty.Value < -2 || config.PresencePenalty.Value > 2)
                {
                    return ValidationResult.FromError(new InvalidInputException("PresencePenalty must be between -2 and 2."));
                }
            }
            if (config.RepetitionPenalty != null)
            {
                // A value of 0 passes here; only negative values fail.
                if (config.RepetitionPenalty.Value < 0)
                {
                    return ValidationResult.FromError(new InvalidInputException("RepetitionPenalty must be greater or equal to 0."));
                }
            }

            return ValidationResult.FromSuccess();
        }
    }
}
