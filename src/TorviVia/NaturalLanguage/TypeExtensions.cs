/*
 * Scan every type in every loaded assembly and keep non-abstract classes derived from the given
 * type, the second method also keeping the type itself.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace TorviVia.NaturalLanguage {
	public static class TypeExtensions {
		public static Type[] Subclasses(this Type type){
			var types = new List<Type>();
			AppDomain.CurrentDomain.GetAssemblies().Each( (a)=>{
				types.AddRange(a.GetTypes());
			});
			// IsSubclassOf follows base classes only, so implementers of an interface are not
			// returned.
			return types.Where( (t)=>t.IsSubclassOf(type) && !t.IsAbstract ).ToArray();
		}
		
		public static Type[] TypeAndSubclasses(this Type type){
			var types = new List<Type>();
			AppDomain.CurrentDomain.GetAssemblies().Each( (a)=>{
				types.AddRange(a.GetTypes());
			});
			return types.Where( (t)=>(t == type || t.IsSubclassOf(type)) && !t.IsAbstract ).ToArray();
		}
	}
}
