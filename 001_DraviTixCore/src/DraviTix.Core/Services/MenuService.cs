/*
 * Supplies a fixed, in-memory menu tree through IMenuService. There are five top-level items.
 * "Menu 1" has five children, each with five children of its own, while "Menu 2" to "Menu 5" each
 * have five leaf children, giving 55 items in all. The tree is built inside Task.Run, so a new,
 * independent tree is created on a thread-pool thread for each call and no state is shared between
 * calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DraviTix.Core.Abstractions.Models;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.Models;

namespace DraviTix.Core.Services
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to this assembly, and other
    /// assemblies can reach it only through IMenuService.
    /// </summary>
    class MenuService : IMenuService
    {
        /// <summary>
        /// The explicit type argument on Task.Run makes the lambda's List&lt;IMenuItem&gt; convert
        /// to IEnumerable&lt;IMenuItem&gt;. Without it, the task would be a
        /// Task&lt;List&lt;IMenuItem&gt;&gt;, and that cannot be returned as
        /// Task&lt;IEnumerable&lt;IMenuItem&gt;&gt; because Task&lt;T&gt; is not covariant.
        /// Children are attached through the Chields property, and item order in each initializer
        /// is the order callers receive.
        /// </summary>
        public Task<IEnumerable<IMenuItem>> GetMenuItemsAsync() =>
            Task.Run<IEnumerable<IMenuItem>>(() => new List<IMenuItem>
            {
                new MenuItem
                {
                    // This is the only top-level item whose tree goes three levels deep: it has 5
                    // children and 25 grandchildren.
                    Name = "Menu 1",
                    Chields = new List<IMenuItem>
                    {
                        new MenuItem
                        {
                            // Names spell out the path from the root, so "Menu 1 Sub 1" is the
                            // first child of "Menu 1". Code that looks up an item by name can
                            // therefore tell its position from the text alone.
                            Name = "Menu 1 Sub 1",

                            Chields = new List<IMenuItem>
                            {
                                new MenuItem
                                {
                                    // Leaf items never assign Chields, so it keeps whatever
                                    // MenuItem starts with. Code that walks the tree should check
                                    // it before iterating.
                                    Name = "Menu 1 Sub 1 Sub 1"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 1 Sub 2"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 1 Sub 3"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 1 Sub 4"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 1 Sub 5"
                                }
                            }
                        },
                        new MenuItem
                        {
                            Name = "Menu 1 Sub 2",

                            Chields = new List<IMenuItem>
                            {
                                new MenuItem
                                {
                                    // Second group of five leaves, under "Menu 1 Sub 2", numbered
                                    // Sub 1 to Sub 5 like every group in the tree.
                                    Name = "Menu 1 Sub 2 Sub 1"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 2 Sub 2"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 2 Sub 3"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 2 Sub 4"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 2 Sub 5"
                                }
                            }
                        },
                        new MenuItem
                        {
                            Name = "Menu 1 Sub 3",
                            Chields = new List<IMenuItem>
                            {
                                new MenuItem
                                {
                                    // Leaves of "Menu 1 Sub 3". Adding or removing a leaf here
                                    // changes only this branch's count; the 55-item total changes
                                    // by the same amount.
                                    Name = "Menu 1 Sub 3 Sub 1"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 3 Sub 2"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 3 Sub 3"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 3 Sub 4"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 3 Sub 5"
                                }
                            }
                        },
                        new MenuItem
                        {
                            Name = "Menu 1 Sub 4",
                            Chields = new List<IMenuItem>
                            {
                                new MenuItem
                                {
                                    // Leaves of "Menu 1 Sub 4", which is a sibling of the groups
                                    // above with the same shape.
                                    Name = "Menu 1 Sub 4 Sub 1"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 4 Sub 2"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 4 Sub 3"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 4 Sub 4"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 4 Sub 5"
                                }
                            }
                        },
                        new MenuItem
                        {
                            Name = "Menu 1 Sub 5",
                            Chields = new List<IMenuItem>
                            {
                                new MenuItem
                                {
                                    // Last leaf group of "Menu 1". After it, the initializer
                                    // closes the third level and returns to the top-level list.
                                    Name = "Menu 1 Sub 5 Sub 1"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 5 Sub 2"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 5 Sub 3"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 5 Sub 4"
                                },
                                new MenuItem
                                {
                                    Name = "Menu 1 Sub 5 Sub 5"
                                }
                            }
                        }
                    }
                },
                new MenuItem
                {
                    Name = "Menu 2",
                    Chields = new List<IMenuItem>
                    {
                        new MenuItem
                        {
                            // From "Menu 2" onward the tree is two levels deep, and these children
                            // are leaves with no Chields assigned. The trailing comma inside the
                            // initializer is allowed in C# and has no effect.
                            Name = "Menu 2 Sub 1",
                        },
                        new MenuItem
                        {
                            Name = "Menu 2 Sub 2",
                        },
                        new MenuItem
                        {
                            Name = "Menu 2 Sub 3",
                        },
                        new MenuItem
                        {
                            Name = "Menu 2 Sub 4",
                        },
                        new MenuItem
                        {
                            Name = "Menu 2 Sub 5",
                        }
                    }
                },
                new MenuItem
                {
                    Name = "Menu 3",
                    Chields = new List<IMenuItem>
                    {
                        new MenuItem
                        {
                            // The children of "Menu 3" follow the same five-leaf pattern as those
                            // of "Menu 2".
                            Name = "Menu 3 Sub 1",
                        },
                        new MenuItem
                        {
                            Name = "Menu 3 Sub 2",
                        },
                        new MenuItem
                        {
                            Name = "Menu 3 Sub 3",
                        },
                        new MenuItem
                        {
                            Name = "Menu 3 Sub 4",
                        },
                        new MenuItem
                        {
                            Name = "Menu 3 Sub 5",
                        }
                    }
                },
                new MenuItem
                {
                    Name = "Menu 4",
                    Chields = new List<IMenuItem>
                    {
                        new MenuItem
                        {
                            // The children of "Menu 4" are also five leaves, giving the tree its
                            // twenty second-level leaves across Menu 2 to Menu 5.
                            Name = "Menu 4 Sub 1",
                        },
                        new MenuItem
                        {
                            Name = "Menu 4 Sub 2",
                        },
                        new MenuItem
                        {
                            Name = "Menu 4 Sub 3",
                        },
                        new MenuItem
                        {
                            Name = "Menu 4 Sub 4",
                        },
                        new MenuItem
                        {
                            Name = "Menu 4 Sub 5",
                        }
                    }
                },
                new MenuItem
                {
                    Name = "Menu 5",
                    Chields = new List<IMenuItem>
                    {
                        new MenuItem
                        {
                            // The last top-level item is "Menu 5"; its fifth child closes both the
                            // children list and the outer list returned by the task.
                            Name = "Menu 5 Sub 1",
                        },
                        new MenuItem
                        {
                            Name = "Menu 5 Sub 2",
                        },
                        new MenuItem
                        {
                            Name = "Menu 5 Sub 3",
                        },
                        new MenuItem
                        {
                            Name = "Menu 5 Sub 4",
                        },
                        new MenuItem
                        {
                            Name = "Menu 5 Sub 5",
                        }
                    }
                }
            });
    }
}
