/*
 * Represents one node of an editable object model tree: a named element with a node type, an
 * element category, notes and a child list. It also holds the state a tree view binds to, such as
 * expansion, selection, edit mode and validation errors. AppendChild links a child by setting its
 * Parent and subscribing the parent to the child's RelationChanged. The Parent setter subscribes
 * the parent to the child's SelectedItemChanged, so both events bubble from any node up to the
 * root with the original sender. ParentUI moves a node under a new parent after cycle and
 * duplicate-name checks, and the indexer validates Name against its siblings and naming patterns.
 */
namespace SimGe.ObjectModel
{
	using System;
	using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Text;
	using System.Text.RegularExpressions;
    using System.Windows.Input;
	
	using SimGe.Commands;

	using Properties;

	using MessageBox = System.Windows.MessageBox;
	using MessageBoxButton = System.Windows.MessageBoxButton;
	using MessageBoxImage = System.Windows.MessageBoxImage;
	using MessageBoxResult = System.Windows.MessageBoxResult;

    /// <summary>
    /// IsReference keeps object identity during data contract serialization, so the Parent and
    /// Children links that point back at each other are written once and restored as the same
    /// objects.
    /// </summary>
    [DataContract(IsReference=true)]
	public class COmtElement : INotifyPropertyChanged, IDataErrorInfo
    {
		#region Private Fields.
		private string _name = "";
		private OmtElementTypes _ElementType;
		private bool _IsReadOnly;
        private bool _IsVisible;
		private COmtElement _Parent;
		/// <summary>
		/// Holds the node a new element is about to join; name validation checks this parent's
		/// children for a clash before the element is actually appended.
		/// </summary>
		private COmtElement _ProspectiveParent;
		/// <summary>
		/// Only used inside the ParentUI setter, first to remember the old parent and then to
		/// record the new one.
		/// </summary>
		private COmtElement _ParentUI;
		private BindingList<COmtElement> _Children;
		private bool _isExpanded;
		private bool _isSelected;
		private bool _IsEditMode;
		private object _selectedItem;
		#endregion
		
		#region Public Properties.
        [DataMember]
		public string Name 
        {
		    get { return _name; }
		    // An assignment equal to the current name does nothing, including staying in edit
		    // mode.
		    set { if (value != _name) 
                    { 
                        _name = value;
                        OnPropertyChanged("Name");
                        // A committed name change ends edit mode, so a bound editor switches back
                        // to display.
                        IsEditMode = false;
                    } 
                }
		}
        [DataMember]
		public OmtNodeTypes NodeType { get; set; }
        [DataMember]
		public OmtElementTypes ElementType
        {
		    get { return _ElementType; }
		    set 
            { 
                _ElementType = value;
                // BuiltIn and Mom elements become read-only, while Mim and UserDefined stay
                // editable; all four are made visible. Any other value leaves both flags as they
                // were, and ElementType itself raises no PropertyChanged.
                switch (_ElementType)
                {
                    case OmtElementTypes.BuiltIn:
                        this.IsReadOnly = true;
                        this.IsVisible = true;
                        break;
                    case OmtElementTypes.Mom:
                        this.IsReadOnly = true;
                        this.IsVisible = true;
                        break;
                    case OmtElementTypes.Mim:
                        this.IsReadOnly = false;
                        this.IsVisible = true;
                        break;
                    case OmtElementTypes.UserDefined:
                        this.IsReadOnly = false;
                        this.IsVisible = true;
                        break;
                }
            }
		}
        [DataMember]
		public string Semantics { get; set; }
        [DataMember]
		public string Image { get; set; }
        [DataMember]
		public bool IsReadOnly
        {
		    get { return _IsReadOnly; }
			set { if(value != _IsReadOnly) 
                { 
                    _IsReadOnly = value;
                    OnPropertyChanged("IsReadOnly");
                } 
            } 
		}
        [DataMember]
		public bool IsVisible
        {
		    get { return _IsVisible; }
	        set { if (value != _IsVisible)
                {
                    _IsVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
		}
        [DataMember]
		public COmtElement Parent
        {
			get { return _Parent; }
            set { if (value != _Parent)
                { 
                    // The former parent no longer hears this node's selection.
                    if (_Parent != null)
                        this.SelectedItemChanged -= _Parent.OnSelectedItemChanged;
                    _Parent = value;
                    // Subscribing the new parent's private relay makes this node's selection
                    // change reappear as the parent's SelectedItemChanged, and so on up to the
                    // root.
                    this.SelectedItemChanged += value.OnSelectedItemChanged;
                    OnPropertyChanged("Parent");
                }
            }
        }
        /// <summary>
        /// Not a DataMember, so it is not serialized; it is only read by Name validation.
        /// </summary>
        public COmtElement ProspectiveParent
        {
            get { return _ProspectiveParent; }
            set { if (value != _ProspectiveParent)
                {
                    _ProspectiveParent = value;
                    OnPropertyChanged("ProspectiveParent");
                }
            }
        }
        /// <summary>
        /// Reads the same Parent as the Parent property. Setting it is the checked way to move a
        /// node, and it throws ArgumentException on failure instead of returning false.
        /// </summary>
        public COmtElement ParentUI
        {
            get { return _Parent; }
            set { if (value != _Parent)
                {
                    // A node cannot become its own parent or the child of one of its descendants.
                    // A null value is ignored without error, and assigning the current parent does
                    // nothing.
                    COmtElement ancestor = value;
                    while (ancestor != null && ancestor != this)
                        ancestor = ancestor.Parent;
                    if (ancestor != this)
                    {
                        if (value != null)
                        {
                            // The old parent is kept here because AppendChild below overwrites
                            // Parent before the old parent's child list is cleaned up.
                            _ParentUI = _Parent;
                            // Appending before detaching means a refused append, caused by a
                            // same-named child in the target, leaves the node where it was; Parent
                            // is only changed once the name check in AppendChild passes.
                            if (value.AppendChild(this))
                            {
                                if (_ParentUI != null)
                                {
                                    // Detaching from the old parent removes it from the old list
                                    // and stops relation events reaching the old parent; the
                                    // selection subscription was already moved by the Parent
                                    // setter.
                                    _ParentUI.Children.Remove(this);
                                    this.RelationChanged -= _ParentUI.OnRelationChanged;
                                }
                                _ParentUI = value;
                                OnPropertyChanged("ParentUI"); 
                            }
                            else
                            {
                                throw new ArgumentException(Strings.ValidationError8);
                            }
                        }
                    }
                    else
                    {
                        throw new ArgumentException(Strings.ValidationError9);
                    }
                }
            }
        }
        [DataMember]
		public BindingList<COmtElement> Children
        {
		    get { return _Children; }
		    set { if (value != _Children)
                { 
                    _Children = value;
                    OnPropertyChanged("Children");
                }
            }
		}
        [DataMember]
        public Dictionary<string, BindingList<COmtNote>> Notes { get; set; }
		
		/// <summary>
		/// Gives bindings a plain string; a root node yields an empty string rather than null.
		/// </summary>
		public string ParentName 
        {
            get 
            {
                if (_Parent == null)
                {
                    return "";
                }
                else
                {
                    return _Parent.Name;
                }
            }
        }

		public bool IsExpanded 
        {
			get { return _isExpanded; }
			set { if(value != _isExpanded) 
                    {
                        _isExpanded = value; 
                        OnPropertyChanged("IsExpanded");
                    }   
                    // Expanding a node also expands every ancestor in turn, so the node is
                    // reachable in the tree view. This runs even when the value did not change,
                    // and collapsing never propagates.
                    if(_isExpanded && _Parent != null)
                    {
                        _Parent.IsExpanded = true; 
                    }
                }
		}
		public bool IsSelected 
        {
		    get { return _isSelected; }
		    set { if(value != _isSelected) {
                        _isSelected = value; 
                        OnPropertyChanged("IsSelected");
                        // Only a transition to selected raises the selection event chain;
                        // deselecting changes the flag without notifying ancestors.
                        if(_isSelected) this.SelectedItem = this;
		            }
		        }
		}
		public bool IsEditMode { get { return _IsEditMode; } set { if(value!=_IsEditMode) {_IsEditMode = value; OnPropertyChanged("IsEditMode");} } }
		
		public object SelectedItem 
        { 
                get {return _selectedItem;}
                // Each set raises SelectedItemChanged, even when the same item is assigned again.
                // Only the node's own field changes, and ancestors learn of the selection through
                // the bubbled event, not through their SelectedItem.
                private set 
                { 
                    _selectedItem = value; 
                    OnSelectedItemChanged(this, new EventArgs()); 
                } 
            }
		#endregion

		#region Commands and EventHandlers.
        [field: NonSerialized]
        public event EventHandler FomRemoveRequested;
        [field: NonSerialized]
        public event EventHandler ProjectFomChangeRequested;
        [field: NonSerialized]
        public event EventHandler RelationChanged;
        /// <summary>
        /// Public so that AppendChild can hook a parent to its child's RelationChanged; calling it
        /// re-raises with the original sender and arguments.
        /// </summary>
        public void OnRelationChanged(object sender, EventArgs e)
        {
            if (RelationChanged != null)
                RelationChanged(sender, e);
        }
        [field: NonSerialized]
		public event EventHandler SelectedItemChanged;
        /// <summary>
        /// Keeps the original sender, the selected node, but passes fresh EventArgs to listeners.
        /// </summary>
        private void OnSelectedItemChanged(object sender, EventArgs e)
        {
            if (SelectedItemChanged != null)
                SelectedItemChanged(sender, new EventArgs());
        }
		
		private CRelayCommand _ExpandCmd;
		public ICommand Expand 
        { 
            get 
            { 
                // Each command is created on first access and cached, so bindings receive the same
                // instance every time.
                if (_ExpandCmd == null) 
                {
					_ExpandCmd = new CRelayCommand(delegate(object param) 
                                                        {
                                                            // Visits this node and every descendant, setting
                                                            // IsExpanded to true on each; the upward propagation
                                                            // in IsExpanded also opens this node's ancestors.
                                                            this.TraverseDepthFirst(this, this.expand);
                                                        },
                                                        delegate(object param) 
                                                        { 
                                                            return true; 
                                                        });
				}
			return _ExpandCmd; 
			}
		}
		private void expand(COmtElement _element)
		{
			_element.IsExpanded = true;
		}

		private CRelayCommand _CollapseAll;
		public ICommand Collapse 
        { 
            get 
            { 
                if (_CollapseAll == null) 
                {
					// Sets IsExpanded to false on this node and all descendants; ancestors are
					// left expanded.
					_CollapseAll = new CRelayCommand(delegate(object param) 
                                                    { this.TraverseDepthFirst(this, this.collapseAll); },
                                                    delegate(object param) 
                                                    { 
                                                        return true; 
                                                    });
				}
			return _CollapseAll; 
			} 
		}
		private void collapseAll(COmtElement _element)
		{
			_element.IsExpanded = false;
		}
		
		private CRelayCommand _Remove;
		public ICommand Remove
        {
			get 
				{ if(_Remove == null) 
					{
					// The second delegate returns true only for UserDefined elements; built-in,
					// Mom and Mim nodes report that removal is unavailable.
					_Remove = new CRelayCommand(delegate(object param) { this.remove(); },
                                                delegate(object param) 
                                                { return this.ElementType == OmtElementTypes.UserDefined; });
						}
				return _Remove; }
		}
		private void remove()
        {
            // Removal happens only on an explicit Yes, and any other result leaves the tree
            // unchanged.
            MessageBoxResult result = MessageBox.Show("Are you sure you want to delete? " +
                                                      "Note that this operation will delete both the node itself and its child nodes. " +
                                                      "This is an irreversible action.","Delete Confirmation",MessageBoxButton.YesNo,MessageBoxImage.Exclamation); 
					if( result == MessageBoxResult.Yes) 
					{
						// RemoveSelf only takes the node out of its parent's list. Parent and the
						// relation subscription stay in place, so the event raised next still
						// reaches the former parent and bubbles to the root.
						RemoveSelf();
						if (RelationChanged != null)
							RelationChanged(this, new EventArgs());
					}
		}
		
		private CRelayCommand _ActivateEditingMode;
		public ICommand ActivateEditingMode
        {
			get 
				{ if(_ActivateEditingMode == null) 
					{
					// Edit mode is offered only for UserDefined elements, matching Remove; a name
					// change or CancelEditingMode turns it off again.
					_ActivateEditingMode = new CRelayCommand(delegate(object param) { this.IsEditMode = true; },
                                                             delegate(object param) 
                                                             { return this.ElementType == OmtElementTypes.UserDefined; });
				}    
				return _ActivateEditingMode; }
		}
		
		private CRelayCommand _CancelEditingMode;
		public ICommand CancelEditingMode
        {
			get 
            { 
                if(_CancelEditingMode == null) 
                {
                    _CancelEditingMode = new CRelayCommand(delegate(object param) { this.IsEditMode = false; },
                                                           delegate(object param) 
                                                           { return this.ElementType == OmtElementTypes.UserDefined; });
				}
				return _CancelEditingMode; 
            }
		}
        private CRelayCommand _SelectFom;
        public ICommand SelectFom
        {
            get
            {
                if (_SelectFom == null)
                {
                    // Both FOM commands report themselves available only on IDENTIFICATION nodes
                    // and just raise an event; the handling lives with the subscribers.
                    _SelectFom = new CRelayCommand(delegate(object param) { this.selectFom(); },
                                                    delegate(object param)
                                                    { return this.NodeType == OmtNodeTypes.IDENTIFICATION; });
                }
                return _SelectFom;
            }
        }
        private void selectFom()
        {
            // Handlers receive this node as sender and null EventArgs, so they must not
            // dereference the arguments.
            if (ProjectFomChangeRequested != null)
                ProjectFomChangeRequested(this, null);
        }

        private CRelayCommand _RemoveFom;
        public ICommand RemoveFom
        {
            get
            {
                if (_RemoveFom == null)
                {
                    _RemoveFom = new CRelayCommand(delegate(object param) { this.removeFom(); },
                                                    delegate(object param)
                                                    { return this.NodeType == OmtNodeTypes.IDENTIFICATION; });
                }
                return _RemoveFom;
            }
        }
        private void removeFom()
        {
            if (FomRemoveRequested != null)
                FomRemoveRequested(this, null);
        }
		#endregion
		
        #region Constructors
        /// <summary>
        /// Shares its defaults with the deserialization hook so that both paths start from the same
        /// state.
        /// </summary>
        public COmtElement()
        {
            constructorInitialization();
        }

        private void constructorInitialization()
        {
            this._Children = new BindingList<COmtElement>();
            this._name = "";
            this.NodeType = OmtNodeTypes.METADATA;
            // Going through the ElementType setter also sets IsReadOnly false and IsVisible true
            // for a new UserDefined node.
            this.ElementType = OmtElementTypes.UserDefined;
            this._Parent = null;
            this.Image = "/SimGe;component/Resources/OMTMetaData.png";
            this.Semantics = "";
            this.Notes = new Dictionary<string, BindingList<COmtNote>>();

            this.IsExpanded = false;
            this.IsSelected = false;
            this.ProspectiveParent = null;
        }

        #endregion

        #region MethodsThatNeedsToBeExecutedUponDeserialization
        /// <summary>
        /// Construct the variables that will not be deserialized.
        /// </summary>
        /// <param name="ctx"></param>
        [OnDeserializing]
        public void OnDeserializing(StreamingContext ctx)
        {
            // Data contract deserialization does not run the constructor, so without this
            // Children, Notes and the defaults would be missing before the stored members are
            // applied over them.
            this.constructorInitialization();
        }
        #endregion

        /// <summary>
        /// Add a new COmtElement as a child of this node.
        /// </summary>
        /// <param name="_data">The child COmtElement.</param>
        /// <returns>True if added; false if a child with the same name already exists.</returns>
        public bool AppendChild(COmtElement _data)
		{
            // Only direct children are compared, by exact case-sensitive name. A duplicate returns
            // false and changes nothing, neither Parent nor list nor subscriptions.
            if (!this.Contains(_data.Name))
            {
                _data.Parent = this;
                // Attributes and parameters go to the front, so appending attributes a then b
                // gives [b, a, …]; other node types go to the end.
                if (_data.NodeType == OmtNodeTypes.attribute || _data.NodeType == OmtNodeTypes.parameter)
                {
                    this._Children.Insert(index:0, item:_data);
                }
                else
                {
                    this._Children.Add(_data);
                }
                // This wiring is how relation changes anywhere below a node reach its ancestors.
                _data.RelationChanged += this.OnRelationChanged;
                return true;
            }
            else
            {
                return false;
            }
		}
        /// <summary>
        /// Return the child tree node object at the specified index. Return null if not found.
        /// </summary>
        /// <param name="index">The index of the child tree node.</param>
        /// <returns>The child tree node.</returns>
        public COmtElement GetChildByIndex(int index)
		{
			// The counter is decremented before the test, so index 1 returns the first child and 2
			// the second; 0, a negative value or one above the child count yields null.
			foreach(COmtElement x in Children)
				if ((--index)==0)
					return x;
			return null; // Not found!
		}
        /// <summary>
        /// Return the the tree node object with the specified name, search within the entire tree. Return null if not found.
        /// </summary>
        /// <param name="_key">The name of the child tree node.</param>
        /// <returns>The tree node.</returns>
		public COmtElement GetChildByName(string _key)
		{
            // Searches this node and its whole subtree, not just direct children, and returns the
            // first match. Because children are pushed in order, the last child's branch is
            // searched first, so with duplicate names the rightmost match wins; this node itself
            // matches before any descendant.
            System.Collections.Stack dfsStack = new System.Collections.Stack();
            dfsStack.Push(this);
            while(dfsStack.Count != 0)
            {
                COmtElement temp = (COmtElement)dfsStack.Pop();
                if (temp.Name == _key)
                {
                    return temp;
                }
                foreach (COmtElement child in temp.Children)
                {
                    dfsStack.Push(child);
                }
            }
            return null; // Not found!
		}
        /// <summary>
        /// Return the last child node. Return null if this tree node has no child.
        /// </summary>
        /// <returns> The last child node.</returns>
		public COmtElement GetLastChild()
		{
			if(Children.Count > 0)
				return Children[Children.Count-1];
			else
				return null;
		}
        /// <summary>
        /// Return true if this tree node contains a child node with this specific name.
        /// </summary>
        /// <param name="name">The specific name of the child node. </param>
        /// <returns>The Boolean value (true/false).</returns>
        public bool Contains(string name)
        {
            // Direct children only, with ordinal case-sensitive comparison; "Node" and "node"
            // count as different names.
            foreach (COmtElement child in this.Children)
            {
                if (child.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Return true if this tree node contains more than one child node with this specific name.
        /// </summary>
        /// <param name="name">The specific name of the child node. </param>
        /// <returns>The Boolean value (true/false).</returns>
        public bool ContainsAnother(string name)
        {
            // Used when this node's own child already carries the name. One match is the node
            // itself, so only a second match is a duplicate: with children [x, x] the count
            // reaches 2 and the result is true.
            int i = 0;
            foreach (COmtElement child in this.Children)
            {
                if (child.Name == name)
                {
                    i++;
                }
            }
            if (i > 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Remove a child node from this node.
        /// </summary>
        /// <param name="_child">The child node to be removed. </param>
		public void RemoveChild(COmtElement _child)
        { 
            // Only the list is changed; the child's Parent and its event subscriptions to this
            // node stay as they were.
            this._Children.Remove(_child);
        } 
        /// <summary>
        /// Remove this node from its parent node.
        /// </summary>
		public void RemoveSelf()
		{
			// A root node, with Parent null, is left untouched.
			if (Parent != null)
				Parent.Children.Remove(this);
		}
        /// <summary>
        /// Visit the given node and all its descendants depth first, each node before its children.
        /// </summary>
        /// <param name="node">The start node.</param>
        /// <param name="visitor">The action applied to each node.</param>
		public void TraverseDepthFirst(COmtElement node, COmtElement.TreeVisitor visitor)
		{
			// Pre-order recursion, so a parent is always visited before its children; deep trees
			// use one call frame per level.
			visitor(node);
			foreach(COmtElement element in node.Children)
				TraverseDepthFirst(element, visitor);
		}
        /// <summary>
        /// Visit the given node and all its descendants depth first, children from right to left.
        /// </summary>
        /// <param name="node">The start node.</param>
        /// <param name="visitor">The action applied to each node.</param>
		public void TraverseDF_R2L(COmtElement node, COmtElement.TreeVisitor visitor)
		{
            System.Collections.Stack dfsStack = new System.Collections.Stack();
            dfsStack.Push(node);
            while(dfsStack.Count != 0)
            {
                COmtElement temp = (COmtElement)dfsStack.Pop();
                // Children are pushed before the visitor runs, so changes the visitor makes to
                // this node's children do not affect what is visited next. Popping reverses the
                // order: for children [A, B], B and its subtree are visited before A.
                foreach (COmtElement child in temp.Children)
                {
                    dfsStack.Push(child);
                }
                visitor(temp);
            }
		}

		#region INotifiedProperty
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means the null check and the call use the same subscriber
            // list.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
		#endregion

        #region IDataErrorInfo Implementation

        public string Error { 
            get 
            {
                StringBuilder builder = new StringBuilder();
                // Every property is run through the indexer; the base indexer reports only on
                // Name, and overrides add their own properties. Null when there is no error.
                var props = TypeDescriptor.GetProperties(this);
                // Covers every property the type descriptor reports, including those added by
                // subclasses, and joins the non-empty messages with ", ".
                foreach (System.ComponentModel.PropertyDescriptor prop in props)
                {
                    string temp = this[prop.Name];

                    if (temp != String.Empty)
                    {
                        builder.Append((builder.Length > 0 ? ", " : "") + temp);
                    }
                }
                
                return builder.Length > 0 ? builder.ToString() : null;
            } 
        }

        public virtual string this[string propertyName] 
        {

            get
            {
                string error = String.Empty;
                switch (propertyName)
                {
                    
                    case "Name":
                        // The pattern requires a first letter or underscore followed only by
                        // letters, digits or underscores: "_a1" passes, while "1abc" and "a-b"
                        // fail.
                        string rule1 = "^[A-Z_a-z]";
                        string rule2 = "[a-zA-Z0-9_]";
                        string rule3 = rule1 + "(" + rule2 + ")*$";
                        Regex NameRule01 = new Regex(rule3);
                        // The two lookaheads reject names beginning with "hla" or "na" in any mix
                        // of case, so "HlaObject" and "Native" fail while "Node" passes; the
                        // regexes are built again on each call.
                        Regex NameRule02 = new Regex(@"^(?!((HLA)|(HLa)|(Hla)|(hla)|(hLA)|(hlA)|(hLa)|(HlA))).+");
                        Regex NameRule03 = new Regex(@"^(?!((NA)|(na)|(Na)|(nA))).+");
                        // Tests run in order and the first failure sets the message: empty, then a
                        // name clash in the prospective parent, then a clash among current
                        // siblings, then the character pattern, then the "hla" prefix, then the
                        // "na" prefix.
                        if(String.IsNullOrEmpty(this._name))
                        {
                            error = Strings.ValidationError1;
                        }
                        else if (this.ProspectiveParent != null && this.ProspectiveParent.Contains(this._name))
                        {
                            // An element not yet appended would be its target's only holder of the
                            // name, so any existing match counts as a clash.
                            error = Strings.ValidationError2;
                        }
                        else if (this.Parent != null && this.Parent.ContainsAnother(this._name))
                        {
                            // The node is already among its parent's children, so the count has to
                            // exceed one.
                            error = Strings.ValidationError2;
                        }
                        else if (!NameRule01.IsMatch(this._name))
                        {
                            error = Strings.ValidationError4;
                        }
                        else if (this.ElementType == OmtElementTypes.UserDefined && !NameRule02.IsMatch(this._name))
                        {
                            // The "hla" prefix check applies only to UserDefined elements, so
                            // built-in, Mom and Mim names may start with it.
                            error = Strings.ValidationError5;
                        }
                        else if (!NameRule03.IsMatch(this._name))
                        {
                            // The "na" prefix check applies to every element type, unlike the
                            // "hla" check.
                            error = Strings.ValidationError6;
                        }
                        
                        break;
                    
                }
                return error;
            }
        }
        #endregion

        #region Delegates and Events
        // Delegate declaration.
        public delegate void TreeVisitor(COmtElement nodeData);
        #endregion
    }
}
