/*
 * Exercises page view models and the registry read without any window: the sign-up terms fetched
 * from the fake server, a notice toggled by its click command, and ApiHelper's address taken from
 * a registry key.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using Xunit;
using 이미지무한생성기.Helper;
using 이미지무한생성기.Model;
using 이미지무한생성기.ViewModels;

namespace 이미지무한생성기.Tests
{
    /// <summary>The parts of the pages that run without a window: the terms, a notice's card and the server setting.</summary>
    public class PageViewModelTests
    {
        [Fact]
        public void Sign_up_terms_come_from_the_server()
        {
            using (FakeMemberServer server = new FakeMemberServer(body => "{\"term\":\"제1조 목적\"}"))
            {
                // Building the view model and reading Term posts the getTerm request, which is the
                // first body the server records.
                Assert.Equal("제1조 목적", new Register1ViewModel(null).Term);
                Assert.Contains("dbControl=getTerm", server.Bodies[0].Split('&'));
            }
        }

        [Fact]
        public void Clicking_a_notice_expands_and_collapses_it()
        {
            BoardItemData notice = new BoardItemData();
            List<string> changed = new List<string>();
            notice.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            NoticeViewModel notices = new NoticeViewModel(null);

            notices.ClickCommand.Execute(notice);
            Assert.True(notice.Select);
            // The click raises exactly one property change, for Select.
            Assert.Equal(new[] { "Select" }, changed);

            notices.ClickCommand.Execute(notice);
            Assert.False(notice.Select);
        }

        [Fact]
        public void The_registry_key_points_the_program_at_the_member_server()
        {
            ApiHelper.Method = "https://";
            ApiHelper.Host = "mstore.example";
            // With no key present, the read leaves Host as it was.
            Module_Registry.ClassesReadRegKey();
            Assert.Equal("mstore.example", ApiHelper.Host);

            // The key under HKEY_CLASSES_ROOT is named after ApiHelper.ClassName and holds the
            // Method and Host values.
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(ApiHelper.ClassName))
            {
                key.SetValue("Method", "http://");
                key.SetValue("Host", "127.0.0.1:8080");
            }
            try
            {
                Module_Registry.ClassesReadRegKey();
                Assert.Equal("http://", ApiHelper.Method);
                Assert.Equal("127.0.0.1:8080", ApiHelper.Host);
            }
            finally
            {
                // Deleting the key in finally returns later runs to the no-key case that the first
                // assertion expects.
                Registry.ClassesRoot.DeleteSubKeyTree(ApiHelper.ClassName);
            }
        }
    }
}
