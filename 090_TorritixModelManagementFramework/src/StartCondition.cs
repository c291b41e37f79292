using System;
using System.Collections.Generic;
using System.Text;

namespace Torritix.ModelManagement.Framework.PromptTemplating
{
    /// <summary>
    /// Represents some condition necessary to start some action.
    /// </summary>
    /// <remarks>
    /// Use static factory methods to create instances of this abstract type.
    /// </remarks>
    public abstract record StartCondition : Condition
    {
        /// <summary>
        /// Creates a <see cref="TokenStartCondition"/> with the specified <paramref name="value"/>
        /// and whether or not to <paramref name="trim"/> the value before comparing.
        /// </summary>
        /// <param name="value">The value to match.</param>
        /// <param name="trim">Whether or not to trim the work value before comparing.</param>
        public static TokenStartCondition Token(string value, bool trim = false)
            => new(value, trim);

        /// <summary>
        /// Creates a <see cref="ContentEndsWithStartCondition"/> with the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The value to match.</param>
        public static ContentEndsWithStartCondition EndsWith(string value)
            => new(value);

        /// <summary>
        /// Creates a <see cref="ContainsStartCondition"/> with the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The value to search for.</param>
        public static ContainsStartCondition Contains(string value)
            => new(value);

        /// <summary>
        /// Creates a <see cref="NeverStartCondition"/>, which will never be met.
        /// </summary>
        public static NeverStartCondition Never()
            => new();


        #region Abstract record class pattern stuff.
        /// <summary>
        /// Identifies the exact run-time type of an <see cref="Condition"/> object.
        /// </summary>
        protected override Type EqualityContract => typeof(StartCondition);

        /// <summary>
        /// Returns a string representation of the current object.
        /// </summary>
        public override string ToString()
        {
            // The space before the closing brace is written only when PrintMembers added
            // something, giving "Name { a = b }" with members and "Name { }" without.
            var builder = new StringBuilder();
            builder.Append(nameof(StartCondition));
            builder.Append(" { ");
            if (this.PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');

            return builder.ToString();
        }

        /// <summary>
        /// Adds the contents of the record to the specified <see cref="StringBuilder"/>.
        /// </summary>
        /// <param name="builder">The instance to which the contents of the record should be added.</param>
        /// <returns>
        /// <value>true</value> if the contents of the record were added to <paramref name="builder"/>;
        /// otherwise, <value>false</value>.
        /// </returns>
        protected override bool PrintMembers(StringBuilder builder)
            => base.PrintMembers(builder);

        /// <summary>
        /// Returns a hash code for the current object.
        /// </summary>
        public override int GetHashCode()
            => base.GetHashCode();

        /// <summary>
        /// Indicates whether a specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The object to compare with the current object.</param>
        /// <returns>
        /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
        /// </returns>
        public virtual bool Equals(StartCondition? other)
            => ReferenceEquals(this, other) || base.Equals(other);

        /// <summary>
        /// Copy constructor for derived types.
        /// </summary>
        /// <param name="original">The instance from which to copy.</param>
        protected StartCondition(StartCondition original) : base(original)
        {
        }

        /// <summary>
        /// The type-specific default constructor for derived types.
        /// </summary>
        protected StartCondition()
        {
        }

        #endregion

        /// <summary>
        /// Represents a condition that is met when the Token value is encountered.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record TokenStartCondition : StartCondition
        {
            /// <summary>
            /// Neither argument is validated, so a null Value is stored as is. With a null Value,
            /// string.Equals gives No for any non-null chunk rather than throwing.
            /// </summary>
            public TokenStartCondition(string Value, bool Trim)
            {
                this.Value = Value;
                this.Trim = Trim;
            }

            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(TokenStartCondition);

            /// <summary>
            /// The value to search.
            /// </summary>
            public string Value { get; init; }

            /// <summary>
            /// True if the search value should be trimmed before comparison.
            /// </summary>
            public bool Trim { get; init; }

            /// <summary>
            /// Returns true if the <see cref="Value"/> matches the provided <paramref name="value"/>.
            /// </summary>
            /// <param name="value">The source to search.</param>
            /// <param name="stateBuffer">A string that contains the entire response from the LLM.</param>
            /// <returns>True if the <see cref="Value"/> matches the provided <paramref name="value"/>.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer)
            {
                // Only the incoming chunk is trimmed, never Value. Token("###", true) matches the
                // chunk " ###\n", while Token(" ###", true) can never match, because a trimmed
                // chunk has no leading space. When Trim is true, a null chunk throws here.
                if (Trim)
                    value = value.Trim();

                // The whole chunk must equal Value; a chunk that merely contains Value gives No,
                // and stateBuffer is not consulted. The comparison uses the invariant culture
                // rather than ordinal rules, so some strings can compare equal here where an
                // ordinal comparison would not.
                if (!string.Equals(Value, value, StringComparison.InvariantCulture))
                    return Result.No;

                return Result.Yes;
            }

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.Append(nameof(TokenStartCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
            {
                // The ", " separator is written only when the base printed members, so the output
                // never starts with a comma. This always returns true because Value and Trim are
                // always written. A null Value appends nothing. Example: Token("</s>", true)
                // prints "TokenStartCondition { Value = </s>, Trim = True }" when the base adds no
                // members.
                if (base.PrintMembers(builder))
                    builder.Append(", ");
                builder.Append("Value = ");
                builder.Append(Value);
                builder.Append(", Trim = ");
                builder.Append(Trim.ToString());
                return true;
            }

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Value)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Trim);

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(TokenStartCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Value, other.Value) && EqualityComparer<bool>.Default.Equals(Trim, other.Trim);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected TokenStartCondition(TokenStartCondition original) : base(original)
            {
                // Used by `with` expressions, which copy both members. So `cond with { Trim = true
                // }` keeps the original Value.
                Value = original.Value;
                Trim = original.Trim;
            }

            /// <summary>
            /// Deconstructor for the type.
            /// </summary>
            /// <param name="Value">The value to write the <see cref="Value"/> to.</param>
            /// <param name="Trim">The value to write <see cref="Trim"/> to.</param>
            public void Deconstruct(out string Value, out bool Trim)
            {
                // Allows positional patterns such as `cond is TokenStartCondition(var v, true)` to
                // read Value and test Trim in one step.
                Value = this.Value;
                Trim = this.Trim;
            }
        }

        /// <summary>
        /// Represents a condition that is satisfied when a content buffer ends with specified value.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record ContentEndsWithStartCondition : StartCondition
        {
            /// <summary>
            /// The Value is stored without validation. With a null Value, EndsWith throws on the
            /// first Satisfies call.
            /// </summary>
            public ContentEndsWithStartCondition(string Value)
            {
                this.Value = Value;
            }

            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(ContentEndsWithStartCondition);

            /// <summary>
            /// The value to search.
            /// </summary>
            public string Value { get; init; }

            /// <summary>
            /// Returns true if the provided <paramref name="stateBuffer"/> ends with the <see cref="Value"/>.
            /// </summary>
            /// <param name="stateBuffer">The source to search.</param>
            /// <returns>True if the provided <paramref name="stateBuffer"/> ends with the <see cref="Value"/>.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer)
            {
                // This tests the whole stateBuffer and ignores the current chunk, unlike Token and
                // Contains. So a Value that arrives split across several chunks still matches once
                // the buffer ends with it. The match holds only while the buffer ends there; after
                // more text is appended, the same check gives No. An empty Value matches on the
                // first call, because every string ends with the empty string. A null stateBuffer
                // throws.
                if (!stateBuffer.EndsWith(Value, StringComparison.InvariantCulture))
                    return Result.No;

                return Result.Yes;
            }

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.Append(nameof(ContentEndsWithStartCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
            {
                if (base.PrintMembers(builder))
                    builder.Append(", ");
                builder.Append("Value = ");
                builder.Append(Value);
                return true;
            }

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Value);

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(ContentEndsWithStartCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Value, other.Value);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected ContentEndsWithStartCondition(ContentEndsWithStartCondition original) : base(original)
            {
                Value = original.Value;
            }

            /// <summary>
            /// Deconstructor for the type.
            /// </summary>
            /// <param name="Value">The value to write the <see cref="Value"/> to.</param>
            public void Deconstruct(out string Value)
            {
                Value = this.Value;
            }
        }

        /// <summary>
        /// Represents a condition that is satisfied when some value is found in the provided value.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record ContainsStartCondition : StartCondition
        {
            /// <summary>
            /// The Value is stored without validation. With a null Value, Contains throws on the
            /// first Satisfies call.
            /// </summary>
            public ContainsStartCondition(string Value)
            {
                this.Value = Value;
            }

            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(ContainsStartCondition);

            /// <summary>
            /// The value to search.
            /// </summary>
            public string Value { get; init; }

            /// <summary>
            /// Returns true if the provided <paramref name="value"/> contains the <see cref="Value"/>.
            /// </summary>
            /// <param name="value">The source to search.</param>
            /// <returns>True if the provided <paramref name="value"/> contains the <see cref="Value"/>.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer)
            {
                // Only the current chunk is searched, never stateBuffer, so a Value split across
                // chunks is not found. Example: with Value "[OUT]" streamed as "[OU" then "T]",
                // both calls give No. An empty Value matches every chunk, and a null chunk throws.
                if (!value.Contains(Value, StringComparison.InvariantCulture))
                    return Result.No;

                return Result.Yes;
            }

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                builder.Append(nameof(ContainsStartCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
            {
                if (base.PrintMembers(builder))
                    builder.Append(", ");
                builder.Append("Value = ");
                builder.Append(Value);
                return true;
            }

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Value);

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(ContainsStartCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(Value, other.Value);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected ContainsStartCondition(ContainsStartCondition original) : base(original)
            {
                Value = original.Value;
            }

            /// <summary>
            /// Deconstructor for the type.
            /// </summary>
            /// <param name="Value">The value to write the <see cref="Value"/> to.</param>
            public void Deconstruct(out string Value)
            {
                Value = this.Value;
            }
        }

        /// <summary>
        /// Represents a condition that will never be satisfied.
        /// </summary>
        /// <remarks>
        /// Use static factory methods to create instances.
        /// </remarks>
        public record NeverStartCondition : StartCondition
        {
            /// <summary>
            /// Identifies the exact run-time type of an <see cref="Condition"/> object.
            /// </summary>
            protected override Type EqualityContract => typeof(NeverStartCondition);

            /// <summary>
            /// Returns <value>false</value> always.
            /// </summary>
            /// <param name="value">The value to check.</param>
            /// <param name="stateBuffer">A string that contains the entire response from the LLM.</param>
            /// <returns><value>false</value> always.</returns>
            public override Condition.Result Satisfies(string value, string stateBuffer) => Result.No;

            /// <summary>
            /// Returns a string representation of the current object.
            /// </summary>
            public override string ToString()
            {
                // Same layout as the other records. With no members of its own, this prints only
                // what the base writes between the braces.
                var builder = new StringBuilder();
                builder.Append(nameof(NeverStartCondition));
                builder.Append(" { ");
                if (this.PrintMembers(builder))
                    builder.Append(' ');
                builder.Append('}');

                return builder.ToString();
            }

            /// <summary>
            /// Adds the contents of the record to <paramref name="builder"/>.
            /// </summary>
            /// <param name="builder">The instance to which contents of the record should be added.</param>
            /// <returns>
            /// <value>true</value> if the contents of the record are added to <paramref name="builder"/>;
            /// otherwise, <value>false</value>.
            /// </returns>
            protected override bool PrintMembers(StringBuilder builder)
                => base.PrintMembers(builder);

            /// <summary>
            /// Returns a hash code for the current object.
            /// </summary>
            public override int GetHashCode()
                => base.GetHashCode();

            /// <summary>
            /// Indicates whether a specified object is equal to the current object.
            /// </summary>
            /// <param name="other">The object to compare with the current object.</param>
            /// <returns>
            /// <value>true</value> if the specified object is equal to the current object; otherwise, <value>false</value>.
            /// </returns>
            public virtual bool Equals(NeverStartCondition? other)
                => ReferenceEquals(this, other) || base.Equals(other);

            /// <summary>
            /// Copy constructor for derived types.
            /// </summary>
            /// <param name="original">The instance from which to copy.</param>
            protected NeverStartCondition(NeverStartCondition original) : base(original)
            {
            }

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            public NeverStartCondition()
            {
            }
        }
    }
}
