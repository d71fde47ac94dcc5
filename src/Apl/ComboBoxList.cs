/*
 * Holds ComboBox items and picks which to show: the ones marked Required if any exist, otherwise
 * the ones marked AlwaysShow.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELLEZO.p5069_62.Apl
{
    internal class ComboBoxList : List<ComboBox>
    {
        public List<ComboBox> VisibleList
        {
            get
            {
                var returnItem = new List<ComboBox>();

                //必須項目をチェックする
                var requiredItem = this
                    .Where(i => i.Required == Required.Required)
                    .ToList();
                // Any Required item hides all AlwaysShow items, so one Required plus two
                // AlwaysShow gives one item.
                if (0 < requiredItem.Count)
                {
                    returnItem.AddRange(requiredItem);
                }
                else
                {
                    returnItem.AddRange(this
                    .Where(i => i.Required == Required.AlwaysShow)
                    .ToList());
                }

                // A new list is built on each read and is empty when nothing matches.
                return returnItem;
            }
        }
    }

}
