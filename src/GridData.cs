using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// What a grid shows (Datas); setting AdaPerubahan (changed) redraws the grid on the UI thread,
    /// once for all the changes made before that redraw runs.
    /// </summary>
    public class GridData<T>
    {
        private readonly DataGridView Grid;
        private bool adaPerubahan;

        public List<T> Datas { get; set; }

        public GridData(DataGridView grid, List<T> datas)
        {
            Grid = grid;
            Datas = datas;
        }

        public bool AdaPerubahan
        {
            get { return adaPerubahan; }
            set
            {
                var pending = adaPerubahan;
                adaPerubahan = value;
                if (!value || pending)
                    return;
                if (Grid.IsHandleCreated)
                    Grid.BeginInvoke(new Action(Redraw));
                else
                    Redraw();
            }
        }

        private void Redraw()
        {
            adaPerubahan = false;
            Grid.DataSource = Datas.ToList();
        }
    }
}
