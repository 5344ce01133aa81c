/*
 * Gives view models a shared base that gets the chat service from the Xamarin.Forms dependency
 * service on first access and caches it.
 */
using System.Runtime.CompilerServices;
using DraneVio.Services;
using MvvmHelpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraneVio.ViewModels
{
    public class ViewModelBase : BaseViewModel
    {
        ChatService srService;
        public ChatService SRService
        {
            get
            {
                return srService = srService ??
                     DependencyService.Get<ChatService>();
            }
        }
    }
}
