using System;
using LannoTro.GPFramework;
using Xunit;

namespace GPFramework.Tests
{
    // A value class written the way RCB writes its own (private constructor, static properties
    // that call GetInstance).
    public sealed class Priority : ExtEnumValue<Priority, short>
    {
        private Priority(short value, string name, string description) : base(value, name, description) { }

        public static Priority Low { get { return GetInstance(1, "Low", "Low priority"); } }
        public static Priority High { get { return GetInstance(3, "High", "High priority"); } }
        public static Priority Normal { get { return GetInstance(2, "Normal", "Normal priority"); } }
    }

    public class ExtEnumValueTests
    {
        [Fact]
        public void EachValueHasOneInstanceThatCarriesItsNameAndText()
        {
            Assert.Same(Priority.High, Priority.High);
            Assert.Equal("High priority", Priority.High.ToString());
            Assert.Equal((short)3, (short)Priority.High);
            Assert.True(Priority.Normal.In(Priority.Low, Priority.Normal));
            Assert.False(Priority.Normal.In(Priority.Low, Priority.High));
        }

        [Fact]
        public void IsDefinedKnowsTheDeclaredValuesOnly()
        {
            Assert.True(ExtEnum.IsDefined<Priority>((short)2));
            Assert.True(ExtEnum.IsDefined<Priority>(Priority.Low));
            // A value no property declares, a value of another type (a boxed day count is an int)
            // and null are not defined.
            Assert.False(ExtEnum.IsDefined<Priority>((short)7));
            Assert.False(ExtEnum.IsDefined<Priority>(2));
            Assert.False(ExtEnum.IsDefined<Priority>(null));
        }

        [Fact]
        public void ValuesOrderByTheirStoredValue()
        {
            Priority[] values = { Priority.High, Priority.Low, Priority.Normal };
            Array.Sort(values);
            Assert.Equal(new[] { Priority.Low, Priority.Normal, Priority.High }, values);
            Assert.True(Priority.High.CompareTo((short)2) > 0);
            Assert.True(Priority.Low.CompareTo(null) > 0);
            Assert.Throws<ArgumentException>(() => Priority.Low.CompareTo("Low"));
        }
    }
}
