using System;
using Xunit;

namespace PreparingForBirth.Tests
{
    public class OnboardingTests
    {
        [Fact]
        public void NewUserOnboardsToTabsAndNextStartGoesStraightThere()
        {
            var device = Device.Onboarded(DateTime.Today.AddDays(100));
            Assert.Contains("activity: RootTabActivity", device.Screen);

            var again = new Device(device.DataDir);
            Assert.StartsWith("activity: RootTabActivity", again.FirstScreen);
        }
    }
}
