/*
 * Checks the shared extension methods: date formatting, attribute and description lookup with
 * their fallbacks, and splitting enum values into single flags.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Lanrenix.Common.Extensions;
using Lanrenix.Exceptions;
using Xunit;

namespace Lanrenix.Tests
{
    public class ExtensionsTests
    {
        /// <summary>
        /// A subclass of DescriptionAttribute, used to show that GetDescription also finds derived
        /// attribute types.
        /// </summary>
        private class NamedDescriptionAttribute : DescriptionAttribute
        {
            public NamedDescriptionAttribute(string description) : base(description) { }
        }

        [Flags]
        private enum Access
        {
            None = 0,
            Read = 1,
            Write = 2,
            [NamedDescription("Run")]
            Execute = 4,
            /// <summary>
            /// A composite value equal to Read | Write, so it has both a description and more than
            /// one flag.
            /// </summary>
            [Description("Read and write")]
            ReadWrite = 3
        }

        [Fact]
        public void ToShortDate_GivesYearMonthDay()
        {
            // Month and day are zero-padded: March 7 gives "03" and "07".
            Assert.Equal("2024.03.07", new DateTime(2024, 3, 7).ToShortDate());
        }

        [Fact]
        public void GetAttributeAndDescription_FallBackToNullAndName()
        {
            Assert.Equal("Read and write", Access.ReadWrite.GetAttribute<DescriptionAttribute>().Description);
            Assert.Null(Access.Read.GetAttribute<DescriptionAttribute>());
            Assert.Equal("Read and write", Access.ReadWrite.GetDescription());
            Assert.Equal("Read", Access.Read.GetDescription());
            Assert.Equal("Run", Access.Execute.GetDescription());
            // A null enum yields null instead of throwing.
            Assert.Null(((Enum)null).GetDescription());
        }

        [Fact]
        public void GetFlags_SplitsIntoLowestLevelFlags()
        {
            // Sorted first, because the asserts don't depend on the order GetFlags returns.
            Assert.Equal(new[] { Access.Read, Access.Write }, Access.ReadWrite.GetFlags().OrderBy(f => f));
            Assert.Equal(new[] { Access.Read, Access.Write, Access.Execute }, (Access.ReadWrite | Access.Execute).GetFlags().OrderBy(f => f));
            // Value 8 has no named member but still comes back as one flag.
            Assert.Equal(new[] { (Access)8 }, ((Access)8).GetFlags());
            // Zero returns None itself rather than an empty sequence.
            Assert.Equal(new[] { Access.None }, Access.None.GetFlags());
            Assert.Equal(new[] { NotificationTypesEnum.Desktop }, NotificationTypesEnum.Desktop.GetFlags());
            Assert.Equal(new[] { NotificationTypesEnum.Desktop, NotificationTypesEnum.Message }, (NotificationTypesEnum.Desktop | NotificationTypesEnum.Message).GetFlags().OrderBy(f => f));
        }
    }
}
