// Stand-in for the jQuery Validation Engine plugin: validate[funcCall[Name]] rules, each Name(field, rules, i, options) giving the message that refuses the field.
(function ($) {
	$.fn.validationEngine = function (action) {
		if (action != "validate") return this.attr("data-validation-attached", "true");
		var valid = true;
		this.find("[data-validation-engine]").each(function () {
			var field = $(this), rules = field.attr("data-validation-engine"), re = /funcCall\[(\w+)\]/g, m, message;
			field.next(".formError").remove();
			for (var i = 0; !message && (m = re.exec(rules)); i++) if (typeof window[m[1]] == "function") message = window[m[1]](field, rules, i, {});
			if (message) { valid = false; field.after($("<span class=\"formError error\"></span>").text(message)); }
		});
		return valid;
	};
})(jQuery);
