/*
 * Backs the printer search dialog. When the view loads, a search runs on a worker task, and its
 * results replace FoundPrinters, which notifies the view. The search returns one fixed entry.
 */
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Daltevia.ViewModels
{
    public class SearchPrinter
    {
        public string PathName { get; set; }
    }

    public class FindPrinterDialogModel : BindableBase
    {
        DelegateCommand _loaded;

        /// <summary>
        /// Created on first read and reused afterwards, so the view always binds the same command
        /// instance.
        /// </summary>
        public ICommand LoadedCommand => _loaded ?? (_loaded = new DelegateCommand(LoadedExecute));

        DelegateCommand _unloaded;

        public ICommand UnloadedCommand => _unloaded ?? (_unloaded = new DelegateCommand(UnloadedExecute));

        async void LoadedExecute()
        {
            //begin search
            var res = await Task<IEnumerable<SearchPrinter>>.Factory.StartNew(() =>
            {
                return new SearchPrinter[]
                {
                    new SearchPrinter
                    {
                        PathName = "hello-typhoon",
                    }
                };
            });
            // Runs after the await, on the context that started LoadedExecute, and replaces the
            // bound collection there.
            FoundPrinters = new ObservableCollection<SearchPrinter>(res);
        }

        void UnloadedExecute()
        {

        }

        ObservableCollection<SearchPrinter> _foundPrinters = default!;

        public ObservableCollection<SearchPrinter> FoundPrinters
        {
            get { return _foundPrinters; }
            set { SetProperty(ref _foundPrinters, value); }
        }

        SearchPrinter _selected = default!;

        public SearchPrinter Selected
        {
            get { return _selected; }
            // Raises Selected on every assignment, even when the value is unchanged, unlike
            // SetProperty.
            set { 
                _selected = value;
                RaisePropertyChanged("Selected");
            }
        }
    }
}
