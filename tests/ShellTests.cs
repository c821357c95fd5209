/*
 * Checks that the notification dialog closes with ButtonResult.None for an empty string and
 * otherwise returns the text under "ProvinceCode".
 */
using Daltevia.ViewModels;
using Prism.Services.Dialogs;
using Xunit;

namespace Daltevia.Tests
{
    public class ShellTests
    {
        [Fact]
        public void NotificationDialogClosesWithNoneOrReturnsTheText()
        {
            var dialog = new NotificationDialogViewModel();
            IDialogResult? result = null;
            dialog.RequestClose += r => result = r;

            dialog.CloseDialogCommand.Execute("");
            Assert.Equal(ButtonResult.None, result!.Result);

            dialog.CloseDialogCommand.Execute("NSW");
            Assert.Equal("NSW", result!.Parameters["ProvinceCode"]);
        }
    }
}
